/*
 * App module that hosts a TeamActivityPanel child. Each time the module is shown, it shows and
 * refreshes that child, then copies the child's time and description strings into its own two
 * labels. The close button hides the module; its listener is added in OnInit and removed in
 * OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityPanel : AppModule {
    private TeamActivityPanel _teamActivityPanel;
    private Text _timeTxt;
    private Text _descTxt;
    private Button _closeBtn;

    protected override void OnInit() {
        base.OnInit();
        _teamActivityPanel = transform.FindChild("TeamActivityPanel").gameObject.AddComponent<TeamActivityPanel>();
        _timeTxt = transform.FindChild("TxtTime").GetComponent<Text>();
        _descTxt = transform.FindChild("TxtDesc").GetComponent<Text>();
        _closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
        _closeBtn.onClick.AddListener(Hide);
    }

    protected override void OnShow() {
        base.OnShow();
        _teamActivityPanel.Show();
        _teamActivityPanel.Refresh();
        _timeTxt.text = _teamActivityPanel.GetShowTime();
        _descTxt.text = _teamActivityPanel.GetDesc();
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        _closeBtn.onClick.RemoveListener(Hide);
    }
}
