/*
 * Shows the voice-chat panel. It has a microphone button that requests a speaking turn and a
 * countdown while the local player speaks. While someone else speaks it shows their name, a follow
 * button and a shield toggle. OnSpeakOk starts a once-per-second timer and sets isSelfTalk, which
 * stops Update from polling; otherwise Update polls MicPhoneManager.isTalking each frame and
 * switches the panel between the other-speaker layout and hidden. Music is lowered through
 * SoundSetManager when either kind of talk begins and restored when it ends. A cost event from
 * MicPhoneManager plays a short floating "-N" label.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MicPhoneUI : MonoBehaviour
{
    private Button micPhoneBtn;
    private int speakTime;
    private bool isSelfTalk;
    private Image btnImg;
    Color selfColor;
    private UIFocus uiFocus;


    GameObject m_TalkContentObj;
    Image me;
    Image you;
    Text content;

    Button CloseOrOpenBtn;
    GameObject _speakNotObj;
    GameObject moneyObj;
    Vector3 moneyPos;
    Button addBtn;

    /// <summary>
    /// Every child is found by a fixed path, so renaming any of them in the prefab breaks this at
    /// startup.
    /// </summary>
    void Awake()
    {
        btnImg = transform.Find("Image").GetComponent<Image>();
        // Kept so the button colour can be restored after another player stops talking.
        selfColor = btnImg.color;
        micPhoneBtn = transform.Find("Image").GetComponent<Button>();
        micPhoneBtn.onClick.AddListener(OnMicPhoneClick);
		m_TalkContentObj = transform.FindChild("Middle").gameObject;
		me = m_TalkContentObj.transform.FindChild("me").GetComponent<Image>();
		you = m_TalkContentObj.transform.FindChild("you").GetComponent<Image>();
		content = m_TalkContentObj.transform.FindChild("Text").GetComponent<Text>();
		CloseOrOpenBtn = m_TalkContentObj.transform.FindChild("CloseOrOpenBtn").GetComponent<Button>();
        CloseOrOpenBtn.onClick.AddListener(OnClickCloseOrOpenBtn);
        _speakNotObj = m_TalkContentObj.transform.FindChild("CloseOrOpenBtn/_speakNotObj").gameObject;
        m_TalkContentObj.gameObject.SetActive(false);
        moneyObj = transform.Find("Money").gameObject;
        moneyObj.SetActive(false);
        // Start position of the cost label; MoneyComplete resets the label to it after each tween.
        moneyPos = moneyObj.transform.localPosition;

        addBtn = m_TalkContentObj.transform.FindChild("addBtn").GetComponent<Button>();
        addBtn.onClick.AddListener(AddFriendHandler);
	}

    void Start()
    {
        Show();
    }

    /// <summary>
    /// The cost listener is added only when the microphone is shown; OnDestroy removes it either
    /// way.
    /// </summary>
    void Show()
    {
        if (Global.IsShowMicphone)
        {
            gameObject.SetActive(true);
            SingletonBase<MicPhoneManager>.Instance.AddEventListener(MicPhoneManager.SHOW_SUB_MONEY, OnShowSubMoney);
        }
        else {

            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The button is hidden at once so it cannot be pressed twice; OnUpdateFriend shows it again
    /// only if the follow did not take.
    /// </summary>
    void AddFriendHandler()
    {
        addBtn.gameObject.SetActive(false);
        SingletonInstance<FriendsManager>.Instance.FollowPlayer(SingletonBase<MicPhoneManager>.Instance.TalkingPlayerID, OnFollow);
        Debug.Log("语音关注：" + SingletonBase<MicPhoneManager>.Instance.TalkingPlayerID);    
    }

    void OnFollow()
    {
        // After following, the follow list is reloaded so CheckIsFollow sees the new entry.
        SingletonInstance<FriendsManager>.Instance.UpdateFollows(OnUpdateFriend, 0, 9999);
    }
    
    void OnUpdateFriend()
    {
        addBtn.gameObject.SetActive(!SingletonInstance<FriendsManager>.Instance.CheckIsFollow(SingletonBase<MicPhoneManager>.Instance.TalkingPlayerID));
    }

    /// <summary>
    /// The event object must be a boxed uint for this cast to succeed. For a cost of 5 the label
    /// reads "-5" and rises to local Y 142 over one second.
    /// </summary>
    void OnShowSubMoney(BaseEvent e)
    {
        uint _value = (uint)e.EventObj;
        moneyObj.SetActive(true);
        Text t = moneyObj.transform.FindChild("Text").GetComponent<Text>();
        t.text = "-" + _value;

        moneyObj.transform.DOLocalMoveY(142, 1).OnComplete(MoneyComplete);
    }

    void MoneyComplete()
    {
        moneyObj.transform.localPosition = moneyPos;
        moneyObj.SetActive(false);
    }


	/// <summary>
	/// MicPhoneManager calls OnSpeakOk only if the server grants the turn; otherwise nothing
	/// changes here.
	/// </summary>
	void OnMicPhoneClick()
    {
        SingletonBase<MicPhoneManager>.Instance.ToSpeak(OnSpeakOk);
    }

    /// <summary>
    /// Whether _speakNotObj is visible decides which way to toggle. The choice is stored in
    /// SpeakBanedDic (1 shielded, 0 not). RefreshMicPhoneBtn runs every frame and shows that stored
    /// choice in preference to the server's IsBaned.
    /// </summary>
    void OnClickCloseOrOpenBtn()
    {
        var id = SingletonBase<MicPhoneManager>.Instance.TalkingPlayerID;
        if (!_speakNotObj.activeInHierarchy)
        {


            if (SingletonBase<MicPhoneCenterPlugins>.Instance.SpeakBanedDic.ContainsKey(id))
            {

                SingletonBase<MicPhoneCenterPlugins>.Instance.SpeakBanedDic[id] = 1;
            }
            else
            {
                SingletonBase<MicPhoneCenterPlugins>.Instance.SpeakBanedDic.Add(id, 1);
            }
            SingletonBase<MicPhoneCenterPlugins>.Instance.ShieldSpeakMic(id);
            _speakNotObj.SetActive(true);
            CloseOrOpenBtn.transform.FindChild("Label").GetComponent<Text>().text = "解";
        }
        else
        {
            if (SingletonBase<MicPhoneCenterPlugins>.Instance.SpeakBanedDic.ContainsKey(id))
            {

                SingletonBase<MicPhoneCenterPlugins>.Instance.SpeakBanedDic[id] = 0;
            }
            else
            {
                SingletonBase<MicPhoneCenterPlugins>.Instance.SpeakBanedDic.Add(id, 0);
            }
            SingletonBase<MicPhoneCenterPlugins>.Instance.BackShieldSpeakMic(id);
            _speakNotObj.SetActive(false);
            CloseOrOpenBtn.transform.FindChild("Label").GetComponent<Text>().text = "禁";
        }
    }

    /// <summary>
    /// CancelInvoke runs first so a second grant does not leave two timers running. isSelfTalk
    /// stops Update from overwriting the panel during the turn.
    /// </summary>
    private void OnSpeakOk(int sec)
    {
        SingletonBase<SoundSetManager>.Instance.RecordStart();
		micPhoneBtn.interactable = false;
		speakTime = sec;
        CancelInvoke("RefreshSpeakTime");
        isSelfTalk = true;
        // With no initial delay the first tick runs at once. Example: sec 10 shows 9 immediately
        // and reaches 0, ending the turn, about nine seconds later.
        InvokeRepeating("RefreshSpeakTime", 0, 1);
    }

    /// <summary>
    /// Each tick re-applies the self-talk layout, since the panel may still hold the other-speaker
    /// layout.
    /// </summary>
    void RefreshSpeakTime()
    {
        speakTime--;
        me.gameObject.SetActive(true);
        you.gameObject.SetActive(false);
        CloseOrOpenBtn.gameObject.SetActive(false);
        content.text = "您正在说话(" + speakTime + ")";
        addBtn.gameObject.SetActive(false);
        m_TalkContentObj.SetActive(true);
        // At zero, music is restored, isSelfTalk is cleared so polling resumes, and the button is
        // re-enabled.
        if (speakTime<=0)
        {
            SingletonBase<SoundSetManager>.Instance.RecordOver();
            isSelfTalk = false;
            CancelInvoke("RefreshSpeakTime");
            micPhoneBtn.interactable = true;
            m_TalkContentObj.SetActive(false);
        }
    }

    void Update()
    {

        if (!isSelfTalk && Global.IsShowMicphone)
        {

            RefreshMicPhoneBtn();
        }
    }

    void RefreshMicPhoneBtn()
    {

        if (!isSelfTalk && Global.IsShowMicphone)
        {
            if (SingletonBase<MicPhoneManager>.Instance.isTalking)
            {
                // uiFocus also marks that the other-speaker state has been entered. It is added on
                // the first frame of a talk and removed when the talk ends, so music is lowered
                // and restored only once per talk.
                if (uiFocus == null)
                {
                    SingletonBase<SoundSetManager>.Instance.RecordStart();
                    btnImg.color = Color.grey;
                    uiFocus = micPhoneBtn.gameObject.AddComponent<UIFocus>();
                }
                me.gameObject.SetActive(false);
                you.gameObject.SetActive(true);
                content.text = SingletonBase<MicPhoneManager>.Instance.TalkingPlayerName;
                addBtn.gameObject.SetActive(!SingletonInstance<FriendsManager>.Instance.CheckIsFollow(SingletonBase<MicPhoneManager>.Instance.TalkingPlayerID));
                CloseOrOpenBtn.gameObject.SetActive(true);
                // The local choice wins; the server's IsBaned is used only for players with no
                // entry.
                if (SingletonBase<MicPhoneCenterPlugins>.Instance.SpeakBanedDic.ContainsKey(SingletonBase<MicPhoneManager>.Instance.TalkingPlayerID))
                {
                    var isOn = SingletonBase<MicPhoneCenterPlugins>.Instance.SpeakBanedDic[SingletonBase<MicPhoneManager>.Instance.TalkingPlayerID];
                    if (isOn == 1)
                    {
                        _speakNotObj.SetActive(true);
                        CloseOrOpenBtn.transform.FindChild("Label").GetComponent<Text>().text = "解";
                    }
                    else {
                        _speakNotObj.SetActive(false);
                        CloseOrOpenBtn.transform.FindChild("Label").GetComponent<Text>().text = "禁";
                    }


                }
                else if (SingletonBase<MicPhoneManager>.Instance.IsBaned == 1)
                {
                    _speakNotObj.SetActive(true);
                    CloseOrOpenBtn.transform.FindChild("Label").GetComponent<Text>().text = "解";
                }
                else
                {
                    _speakNotObj.SetActive(false);
                    CloseOrOpenBtn.transform.FindChild("Label").GetComponent<Text>().text = "禁";
                }
                m_TalkContentObj.gameObject.SetActive(true);
            }
            else
            {
                // Undoes the other-speaker effects only if they were applied.
                if (uiFocus != null)
                {
                    SingletonBase<SoundSetManager>.Instance.RecordOver();
                    btnImg.color = selfColor;
                    Destroy(uiFocus);
                    uiFocus = null;
                }
                m_TalkContentObj.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// RecordOver restores music in case the panel is destroyed in the middle of a talk.
    /// </summary>
    public void OnDestroy()
    {
        SingletonBase<MicPhoneManager>.Instance.RemoveEventListener(MicPhoneManager.SHOW_SUB_MONEY, OnShowSubMoney);
        micPhoneBtn.onClick.RemoveListener(OnMicPhoneClick);
        CloseOrOpenBtn.onClick.RemoveListener(OnClickCloseOrOpenBtn);
        SingletonBase<SoundSetManager>.Instance.RecordOver();
        CancelInvoke("RefreshSpeakTime");

    }
}
