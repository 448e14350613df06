/*
 * The questionnaire module. On init it sets the rule text, wires the buttons, registers one
 * Questionnaire response handler and builds the survey URL. Each show sends a request with type 0,
 * and the reward button sends type 1. Both replies go to the same handler, which switches the
 * buttons. _has links two replies together, so that a reward toast appears after a claim.
 */
using DG.Tweening;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using usercmd;

public class SurveyPanel : AppModule
{
    private Text txtContent;
    private Button _btnSurvey;
    private Button _btnReward;
    private Button _btnClose;

    private Text _btnSurveyTxt;

    /// <summary>
    /// Set when a reply reports items still to claim. A later reply with no items then shows the
    /// reward toast once and clears it.
    /// </summary>
    private bool _has;
    private string _surveyUrl;

    protected override void OnInit()
    {
        base.OnInit();

        txtContent = transform.FindChild("TxtContent").GetComponent<Text>();
        txtContent.text = RulesConfig.get("wenjuan");

        _btnSurvey = transform.FindChild("BtnSubmit").GetComponent<Button>();
        _btnReward = transform.FindChild("BtnReward").GetComponent<Button>();
        _btnSurveyTxt = _btnSurvey.transform.FindChild("Text").GetComponent<Text>();
        _btnClose = transform.FindChild("CloseBtn").GetComponent<Button>();

        _btnSurvey.onClick.AddListener(OnOpenSurvey);
        _btnReward.onClick.AddListener(OnGetReward);
        _btnClose.onClick.AddListener(Hide);

        HttpManager.AddCmdListener(MsgType.Questionnaire, OnGetQuestionnaire);

        // The URL is read from the surveyURL attribute of root/content in the CDN config. If it is
        // missing or empty, Initiator.surveyUrl is used instead.
        if(Initiator.instance.CdnConfig != null)
        {
            XmlNode xn = Initiator.instance.CdnConfig.SelectSingleNode("root").SelectSingleNode("content");
            XmlElement xe = xn as XmlElement;
            _surveyUrl = xe.GetAttribute("surveyURL");
        }

        if(string.IsNullOrEmpty(_surveyUrl))
        {
            _surveyUrl = Initiator.instance.surveyUrl;
        }

        // The player id is appended after the fallback, so both URL sources end with it.
        _surveyUrl += LoginManager.playerId;
    }

    protected override void OnShow()
    {
        base.OnShow();

        WWWForm wf = HttpManager.CreateWWWForm(MsgType.Questionnaire);
        wf.AddField("type", 0);
        HttpManager.Request(wf, EnumHTTPHead.Message);
    }

    private void OnGetQuestionnaire(BaseEvent evt)
    {
        HttpEvent hevent = evt as HttpEvent;

        if (hevent.HasBody())
        {
            RetQuestionnaire res = hevent.GetData<RetQuestionnaire>();
            // Replies that are not complete change nothing. Complete with itemnum above 0 shows
            // the reward button. Complete with 0 items shows a disabled survey button labelled
            // "已领取".
            if (res.complete)
            {
                if(res.itemnum > 0)
                {
                    _btnSurvey.gameObject.SetActive(false);
                    _btnReward.gameObject.SetActive(true);

                    _has = true;
                }
                else
                {
                    _btnSurvey.gameObject.SetActive(true);
                    _btnSurvey.enabled = false;
                    _btnSurveyTxt.text = "已领取";

                    // OnOpenSurvey is only added in OnInit, so once it is removed here the survey
                    // button stays inert for this instance's lifetime.
                    _btnSurvey.onClick.RemoveAllListeners();
                    _btnReward.gameObject.SetActive(false);

                    // The toast shows only if an earlier reply in this instance had items, which
                    // means this reply follows a claim.
                    if (_has)
                    {
                        PopManager.ShowSimpleItem("获得小蘑菇X100", POP_TYPE.COMMON);
                        _has = false;
                    }
                }
            }
        }
    }

    private void OnOpenSurvey()
    {
        Debug.Log("open survey " + _surveyUrl);

        Application.OpenURL(_surveyUrl);

        // The panel closes right after the browser opens. The next show sends a new type 0
        // request, which refreshes the buttons.
        this.Hide();
    }

    private void OnGetReward()
    {
        WWWForm wf = HttpManager.CreateWWWForm(MsgType.Questionnaire);
        wf.AddField("type", 1);
        HttpManager.Request(wf, EnumHTTPHead.Message);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // The listener was added in OnInit, so it is removed only when the module is destroyed.
        HttpManager.RemoveCmdListener(MsgType.Questionnaire, OnGetQuestionnaire);
    }
}
