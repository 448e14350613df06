/*
 * One chat bubble with two branches under the same object: Mine for the local player's messages
 * and Others for everyone else's. SetMyMessage or SetOthersMessage fills one branch from a
 * ChatMessageVO, hides the other, and sizes the text, the bubble background and the LayoutElement
 * height from the text's preferred size. The height property passes that result to layout code.
 * OnShow and OnHide, called by AutoScrollRect as the cell enters or leaves the viewport, switch
 * the branches again based on the message type.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 聊天消息对象
/// </summary>
public class ChatMessageCell : MonoBehaviour, IMessageCell
{

    /// <summary>
    /// 分枝：我发的信息
    /// </summary>
    private GameObject m_MineView;
    /// <summary>
    /// Fields prefixed m_ belong to the Mine branch and those prefixed o_ belong to the Others
    /// branch.
    /// </summary>
    private HeadIcon m_HeadIcon;
    private Text m_NameText;
    private Text m_MessageText;
    private RectTransform m_bg;
    private Transform m_Woman;//女性
    private Transform m_Man;//男性

    /// <summary>
    /// 分枝：别人发送的信息
    /// </summary>
    private GameObject o_OthersView;
    private HeadIcon o_HeadIcon;
    private Text o_NameText;
    private Text o_MessageText;
    private RectTransform o_bg;
    private Transform o_Woman;//女性
    private Transform o_Man;//男性

    private readonly int maxRankCount = 11;
    private readonly int maxRankStarCount = 5;

    LayoutElement layoutElement;

    private ChatMessageVO chatMessageVO;

    /// <summary>
    /// A null template returns null. The clone is activated before AddComponent, so Awake has
    /// cached the child widgets by the time Create returns.
    /// </summary>
    public static ChatMessageCell Create(GameObject origin)
    {
        if (origin != null)
        {
            GameObject go = Instantiate<GameObject>(origin);
            go.SetActive(true);
            ChatMessageCell cell = go.gameObject.AddComponent<ChatMessageCell>();
            return cell;
        }
        return null;
    }

    private void OnHeadIconClick()
    {
        // Senders with an Id of 0 or below do not open a profile.
        if (chatMessageVO.sender.Id > 0)
        {
            ProfileManager.ShowPanel(chatMessageVO.sender.Id);
        }
    }

    public void SetOthersMessage(ChatMessageVO vo)
    {
        chatMessageVO = vo;
        o_MessageText.text = chatMessageVO.message;

        o_OthersView.SetActive(true);
        m_MineView.SetActive(false);


        o_HeadIcon.ShowIcon(chatMessageVO.sender.PassIcon, chatMessageVO.sender.Icon, chatMessageVO.sender.Id);
        o_NameText.text = chatMessageVO.sender.Account;
        // Sex 0 shows the women marker and any other value shows the man marker.
        o_Woman.gameObject.SetActive(chatMessageVO.sender.Sex == 0 ? true : false);
        o_Man.gameObject.SetActive(chatMessageVO.sender.Sex == 0 ? false : true);

        // Text width is capped at 480 and the bubble adds 25 wide, capped at 500, and 18 high.
        // With a preferred width of 600 the text is 480 and the bubble 500; with a width of 100
        // they are 100 and 125. The row height is the bubble height plus 45, at least 70: a
        // preferred height of 30 gives a bubble 48 high and a row of 93, and a height of 0 gives
        // 18 and then 70.
        o_MessageText.rectTransform.sizeDelta = new Vector2(Mathf.Min(o_MessageText.preferredWidth, 480), o_MessageText.preferredHeight);

        o_bg.sizeDelta = new Vector2(Mathf.Min(o_MessageText.preferredWidth + 25, 500), o_MessageText.preferredHeight + 18);
        layoutElement.preferredHeight = Mathf.Max(70, o_bg.sizeDelta.y + 45);
    }

    public void SetMyMessage(ChatMessageVO vo)
    {
        chatMessageVO = vo;
        m_MessageText.text = chatMessageVO.message;
        o_OthersView.SetActive(false);
        m_MineView.SetActive(true);

        // The local player's own bubble takes its icon, name and sex from LoginManager, not from
        // the message's sender.
        m_HeadIcon.ShowIcon(LoginManager.headPassIcon, LoginManager.headIconIndex, LoginManager.playerId);
        m_NameText.text = LoginManager.Account;
        m_Woman.gameObject.SetActive(LoginManager.sex == 0 ? true : false);
        m_Man.gameObject.SetActive(LoginManager.sex == 0 ? false : true);

        m_MessageText.rectTransform.sizeDelta = new Vector2(Mathf.Min(m_MessageText.preferredWidth, 480), m_MessageText.preferredHeight);

        m_bg.sizeDelta = new Vector2(Mathf.Min(m_MessageText.preferredWidth + 25, 500), m_MessageText.preferredHeight + 18);
        // The x position is -70 minus the width, so wider bubbles move further left: a width of
        // 200 gives -270 and a width of 500 gives -570.
        m_bg.localPosition = new Vector3(-70 - m_bg.sizeDelta.x, m_bg.localPosition.y);

        layoutElement.preferredHeight = Mathf.Max(70, m_bg.sizeDelta.y + 45);
    }

    void Awake()
    {
        // The root must carry a LayoutElement, because both setters and height write to or read
        // it.
        layoutElement = GetComponent<LayoutElement>();

        m_MineView = transform.FindChild("Mine").gameObject;
        m_bg = transform.FindChild("Mine/bg").GetComponent<RectTransform>();

        m_HeadIcon = transform.FindChild("Mine/HeadIcon").gameObject.AddComponent<HeadIcon>();
        m_NameText = transform.Find("Mine/NameText").GetComponent<Text>();
        m_MessageText = transform.Find("Mine/Text").GetComponent<Text>();
        m_Woman = transform.FindChild("Mine/women");
        m_Man = transform.FindChild("Mine/man");

        o_OthersView = transform.FindChild("Others").gameObject;
        o_bg = transform.FindChild("Others/bg").GetComponent<RectTransform>();

        o_HeadIcon = transform.FindChild("Others/HeadIcon").gameObject.AddComponent<HeadIcon>();
        o_NameText = transform.Find("Others/NameText").GetComponent<Text>();
        o_MessageText = transform.Find("Others/Text").GetComponent<Text>();
        o_Woman = transform.FindChild("Others/women");
        o_Man = transform.FindChild("Others/man");
        AddEventListeners();
    }

    void Start()
    {
        transform.localScale = Vector3.one;
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        RemoveEventListeners();
    }

    private void AddEventListeners()
    {
    }

    private void RemoveEventListeners()
    {
        
    }

    /// <summary>
    /// The value is meaningful only after one of the Set*Message methods has run.
    /// </summary>
    public float height
    {
        get { return layoutElement.preferredHeight; }
    }

    #region IMessageCell

    /// <summary>
    /// 当该单元出现在可视范围
    /// </summary>
    public void OnShow()
    {
        // WORLD_REV and TEAM_REV show Others, and WORLD_SEND and TEAM_SEND show Mine. Any other
        // type, such as the private and system ones, leaves both branches hidden.
        if (chatMessageVO.type == ChatMessageVO.Type.WORLD_REV 
            || chatMessageVO.type == ChatMessageVO.Type.TEAM_REV)
        {
            o_OthersView.SetActive(true);
        }
        else
        {
            o_OthersView.SetActive(false);
        }
        if (chatMessageVO.type == ChatMessageVO.Type.WORLD_SEND
            || chatMessageVO.type == ChatMessageVO.Type.TEAM_SEND)
        {
            m_MineView.SetActive(true);
        }
        else
        {
            m_MineView.SetActive(false);
        }
    }

    /// <summary>
    /// 当该单元离开可视范围
    /// </summary>
    public void OnHide()
    {
        // Only the branches are hidden; the root stays active with its LayoutElement height, so
        // the rows around it keep their positions.
        o_OthersView.SetActive(false);
        m_MineView.SetActive(false);
    }

    #endregion
}
