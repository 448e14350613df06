/*
 * Shows a notice whose text arrives as the module's data; closing it destroys the panel and then
 * requests the weekly rank award.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoticePanel : AppModule {
	private Button closeBtn;
	private Text txt;
    private Text titleTxt;
	private string TITLE_BEGIN = "<title>";
	private string TITLE_END = "</title>";
   
    protected override void OnInit()
    {
        txt = transform.FindChild("Mask/Text").GetComponent<Text>();
        titleTxt = transform.FindChild("TitleTxt").GetComponent<Text>();
        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(CloseHandler);
    }
	protected override void OnShow(){
        base.OnShow();
		// data must be a string or null, because any other type makes this cast throw.
		string content = (string)data;
		txt.text = content;
	}
	private void CloseHandler(){
		Destroy ();
        WeeklyAwardUI.requestRankAward();
	}	
}
