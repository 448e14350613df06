/*
 * MarkManager keeps two PlayerPrefs entries per player id: a timestamp and a status of 1 or 2. It
 * opens MarkStarPanel when no timestamp exists or when more than a day has passed since the stored
 * one. MarkStarPanel's buttons report back through MarkManager.Later or Finish, which restamp the
 * time and set status 1 or 2 before the panel hides.
 */
using UnityEngine;
using UnityEngine.UI;
public class MarkManager{
    /// <summary>
    /// Both keys are assigned only in CheckTime, so Later and Finish write under the keys from the
    /// last CheckTime call.
    /// </summary>
    static string PLAYER_KEY;
    static string PLAYER_TIME_KEY;
    public static void Show()
    {

    }
    static void CheckTime()
    {
        PLAYER_KEY = LoginManager.playerId.ToString();
        PLAYER_TIME_KEY = LoginManager.playerId.ToString() + "time";

        if (PlayerPrefs.HasKey(PLAYER_TIME_KEY))
        {
            string valueStr = PlayerPrefs.GetString(PLAYER_TIME_KEY);
            double value = double.Parse(valueStr);
            // The comparison is in seconds: a stored 1000 and a current 90000 give 89000, which is
            // above 86400, so the panel shows.
            if (LocalTime.Now - value > 24 * 3600)
            {
                ShowPanel();
            }
        }
        else
        {
            ShowPanel();
        }
    }
    static void ShowPanel()
    {
        PlayerPrefs.SetInt(PLAYER_KEY, 1);
        PlayerPrefs.SetString(PLAYER_TIME_KEY, LocalTime.Now.ToString());
        ModuleManager.Show(ModuleType.MARK_STAR_PANEL, null);
    }
    public static void Later()
    {
        PlayerPrefs.SetInt(PLAYER_KEY, 1);
        PlayerPrefs.SetString(PLAYER_TIME_KEY, LocalTime.Now.ToString());
    }
    public static void Finish()
    {
        PlayerPrefs.SetString(PLAYER_TIME_KEY, LocalTime.Now.ToString());
        PlayerPrefs.SetInt(PLAYER_KEY, 2);
    }
}
public class MarkStarPanel : AppModule
{
	private Button _goBtn;
	private Button _laterBtn;
	protected override void OnInit()
	{
		base.OnInit();
		_goBtn = transform.FindChild("goBtn").GetComponent<Button>();

		_goBtn.onClick.AddListener(GoToURL);

        Button closeButton = transform.FindChild("closeBtn").GetComponent<Button>();
        closeButton.onClick.AddListener(Later);

		_laterBtn = transform.FindChild("laterBtn").GetComponent<Button>();
		_laterBtn.onClick.AddListener(Later);
	}
	protected override void OnShow()
    {
        base.OnShow();	
	}
    void Later()
    {
        MarkManager.Later();
        Hide();

    }
    void GoToURL()
    {
        MarkManager.Finish();
        Application.OpenURL(QQConfig.appStoreStarUrl);
        Hide();

    }
    protected override void OnHide()
	{
		base.OnHide();
	}
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
}
