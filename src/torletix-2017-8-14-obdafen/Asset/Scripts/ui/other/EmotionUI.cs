/*
 * Runs the emote picker: the constructor clones six buttons from EmotionBase into LIST, each
 * holding its emo1 to emo6 prefab, and starts with the list hidden. Choosing one sends a SceneChat
 * message with "emoN" and starts a three-second cooldown that blocks clicks on the main button
 * until Update counts it down. While Online, incoming SceneChat messages are matched back to an
 * Emo by emoID and shown above the sender's pet, and Offline removes that listener. Update must be
 * called each frame for the cooldown to end.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using nsclient;
using usercmd;

public class EmotionUI{

    public GameObject TRoot;
    public bool ONLINE;
    public bool VISIBLE;

    #region 左下角的表情按钮

    public Button Btn;
    public Image Icon;
    public Image Mask;

    #endregion

    #region 管理

    //目前使用的表情数据
    public RectTransform LIST;
    public GameObject EmotionBase;
    public GridLayoutGroup LayoutManager;
    public List<Emo> TOTALEMO;

    #endregion

    private float CurrentScale;
    private float SpaceScale;

    #region 冷却事件

    public bool COOLDOWN;
    public float CurrentCD;
    public float MaxCD = 3;

    #endregion

    public EmotionUI(GameObject _TRoot) {
        TRoot = _TRoot;
        Icon = TRoot.transform.Find("Btn").GetComponent<Image>();
        Btn = TRoot.transform.Find("Btn").GetComponent<Button>();
        Mask = TRoot.transform.Find("Btn/Mask").GetComponent<Image>();
        Btn.onClick.AddListener(BtnOnClick);
        
        LIST = TRoot.transform.Find("LIST").GetComponent<RectTransform>();
        LayoutManager = TRoot.transform.Find("LIST").GetComponent<GridLayoutGroup>();
        // Negative spacing makes neighbouring 100-unit cells overlap by 10 units in each
        // direction.
        LayoutManager.cellSize = new Vector2(100,100);
        LayoutManager.padding = new RectOffset(0, 10,0, 10);
        LayoutManager.spacing = new Vector2(-10,-10);

        EmotionBase = TRoot.transform.Find("EmotionBase").gameObject;

        TOTALEMO = new List<Emo>();

        // IDs start at 1 so ID i and emoID "emo" + i agree, which lets EmoOnChoose build the
        // message from ID and GetEmotion find it again by emoID.
        for (int i = 1; i <= 6; i++) {
            GameObject target = Copy(EmotionBase);
            Emo tempEmo = new Emo(target);
            tempEmo.ID = i;
            tempEmo.emoID = "emo" + i;
            tempEmo.MANAGER = this;

            tempEmo.ShareEmo = null;
            // Copy first parents the prefab clone under LIST; the next lines move it under its own
            // button, center it and scale it by 80 so it sits on that button.
            tempEmo.ShareEmo = Copy((GameObject)ResourceManager.GetResource(AssetPathUtil.GetEmo(tempEmo.emoID)));
            tempEmo.ShareEmo.transform.SetParent(tempEmo.TRoot.transform);
            tempEmo.ShareEmo.transform.localPosition = Vector3.zero;
            tempEmo.ShareEmo.transform.localScale = new Vector3(80,80,1);
            TOTALEMO.Add(tempEmo);
        }
        Close();  
    }
    //layer的值需要变成UI的
    void CheckLayer(GameObject target) {
        Transform[] targetts = target.GetComponentsInChildren<Transform>();
        for (int i = 0; i < targetts.Length; i++) {
            // Every descendant, not just the root, is moved to the UI layer.
            targetts[i].gameObject.layer = LayerMask.NameToLayer("UI");
        }
    }

    public void Online() {
        SocketManager.AddCmdListener<MsgSceneChat>(MsgTypeCmd.SceneChat, ServerOnSendEmotion);
        ONLINE = true;
    }

    public void Offline() {
        SocketManager.RemoveCmdListener(MsgTypeCmd.SceneChat, ServerOnSendEmotion);
        ONLINE = false;
    }

    public void Update() {
        CheckCoolDown();
    }

    void BtnOnClick() {
        LIST.gameObject.SetActive(!VISIBLE);
        VISIBLE = !VISIBLE;
    }

    public void Open() {


        SpaceScale = 1 - CurrentScale;

        VISIBLE = true;
        LIST.gameObject.SetActive(VISIBLE);
    }

    public void Close() {


        SpaceScale = 0 - CurrentScale;

        VISIBLE = false;
        LIST.gameObject.SetActive(VISIBLE);
    }

    public GameObject Copy(GameObject target) {
        GameObject newGO = GameObject.Instantiate(target);
        newGO.transform.SetParent(LIST.transform);
        newGO.transform.localPosition = Vector3.zero;
        newGO.transform.localScale = Vector3.one;
        CheckLayer(newGO);
        newGO.SetActive(true);
        return newGO;
    }

    //玩家选择了某个表情
    public void EmoOnChoose(Emo _emo)
    {
        // Sending the emote also closes the list by toggling it, since the list is open whenever
        // one of its buttons is clicked.
        ClientOnSendEmotion("emo" + _emo.ID);
        BtnOnClick();
    }

    //玩家发送表情到服务器
    public void ClientOnSendEmotion(string _emo) {

        MsgSceneChat data = new MsgSceneChat();
        data.Id = BattleModel.Instance.myID;
        data.Msg = _emo;
        CoolDown();
        SocketManager.Send(MsgTypeCmd.SceneChat, data);
    }

    public void ServerOnSendEmotion(object obj) {

        MsgSceneChat data = obj as MsgSceneChat;
        // The sender's player ID is turned into a ball ID to look up its pet; messages whose pet
        // is not found are ignored.
        Pet tempPet = PetManager.GetPet(BattleModel.Instance.GetBallID(data.Id));
        if (tempPet != null)
        {
            Emo target = GetEmotion(data.Msg);
            if (target == null) {
                Debug.LogError("错误表情ID,"+data.Msg);
                return;
            }
            tempPet.TOPUI.ShowEmotion(target);
        }
    }

    void OnDisable() {
        Debug.Log(string.Empty);
    }

    /// <summary>
    /// 通过ID获取表情
    /// </summary>
    /// <param name="emoID"></param>
    /// <returns></returns>
    public Emo GetEmotion(string emoID) {
        // Linear search over the six emotes; an unknown ID returns null, which ServerOnSendEmotion
        // logs.
        for (int i = 0; i < TOTALEMO.Count; i++) {
            Emo target = TOTALEMO[i];
            if (target.emoID.Equals(emoID)) {
                return target;
            }
        }
        return null;
    }

    public GameObject CopyGO(GameObject target) {
        GameObject newGO = GameObject.Instantiate(target);
        return newGO;
    }

    //玩家冷却表情发射
    public void CoolDown() {
        COOLDOWN = true;
        CurrentCD = MaxCD;
        // Turning off raycastTarget on the main button's image keeps it from receiving clicks
        // during the cooldown.
        Icon.raycastTarget = false;
    }
    void CoolDownOver() {
        COOLDOWN = false;
        CurrentCD = 0;
        Icon.raycastTarget = true;
    }
    void CheckCoolDown() {
        if (COOLDOWN) {
            if (CurrentCD > 0) {
                // Unscaled time is used so the cooldown runs at real-time speed regardless of
                // Time.timeScale.
                CurrentCD -= Time.unscaledDeltaTime;
                if (CurrentCD <= 0) {
                    CoolDownOver();
                }
                // The mask fill falls from 1 to 0 over the cooldown; e.g. 1.5 s left of 3 gives
                // 0.5, and once CoolDownOver sets CurrentCD to 0 the fill is 0.
                Mask.fillAmount = CurrentCD / MaxCD;
            }
        }
    }
}

/// <summary>
/// 表情
/// </summary>
public class Emo
{
    public EmotionUI MANAGER;
    public Image Icon;
    public GameObject TRoot;

    private GameObject m_SHAREEMO;

    public Button Btn;
    public int ID = -1;
    public string emoID = string.Empty;
    public Emo(GameObject _TRoot) {
        TRoot = _TRoot;
        Icon =  TRoot.GetComponent<Image>();
        Btn = TRoot.GetComponent<Button>();
        Btn.onClick.AddListener(BtnOnClick);
    }

    public GameObject ShareEmo {
        get { return m_SHAREEMO; }
        set { m_SHAREEMO = value; }
    }

    void BtnOnClick() {
        MANAGER.EmoOnChoose(this);
    }

    public Button BTN {
        get { return Btn; }
        set { Btn = value; }
    }

    public Sprite SPRITE {
        get { 
            return Icon.sprite; 
        }
        set {
            // Setting a sprite before ID is assigned logs an error but still sets it.
            if (ID < 0) { Debug.LogError("请初始化"); }
            Icon.sprite = value;
        }
    }
}
