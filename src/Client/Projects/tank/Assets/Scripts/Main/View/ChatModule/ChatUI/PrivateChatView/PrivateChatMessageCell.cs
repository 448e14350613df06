/*
 * Shows one private chat entry inside a per-friend message list. The prefab holds three child
 * views, Friend, Mine and System, and Awake looks them up by path. SetMessage turns on the view
 * that matches the entry's type, fills it in and sizes the bubble to the text. The resulting row
 * height is kept in the LayoutElement and read back through height by the list that grows its
 * content. OnShow and OnHide only switch the views on and off, using the entry stored by the last
 * SetMessage, so SetMessage must run before OnShow.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 聊天框中好友通知信息
/// </summary>
public class PrivateChatMessageCell : MonoBehaviour,IMessageCell
{
    #region International vailabes

    /// <summary>
    /// o_ fields belong to the Friend view, m_ fields to the Mine view and s_ fields to the System
    /// view.
    /// </summary>
    private HeadIcon o_HeadIcon;
    private Text o_Message;
    private Image o_Bg;
    private Text o_Name;
    private Transform o_Woman, o_Man;
    private GameObject friendView;

    private HeadIcon m_HeadIcon;
    private Text m_Message;
    private Image m_Bg;
    private Text m_Name;
    private Transform m_Woman, m_Man;
    private GameObject mineView;

    private LayoutElement layoutElement;

    private GameObject systemView;
    private Text s_SystemText;

    /// <summary>
    /// Set by SetMessage and read by OnShow; it is null until the first SetMessage.
    /// </summary>
    private ChatMessageVO chatMessageVO;
    #endregion

    public static PrivateChatMessageCell CreateMessageCell(GameObject origin)
    {
        if (origin != null)
        {
            GameObject go = Instantiate<GameObject>(origin);
            // The instance is activated before AddComponent, so Awake runs at once and the child
            // references are set before the caller's first SetMessage.
            go.SetActive(true);

            PrivateChatMessageCell cell = go.gameObject.AddComponent<PrivateChatMessageCell>();
            return cell;
        }
        return null;
    }

    #region User interface
    internal void SetMessage(ChatMessageVO vo)
    {
        chatMessageVO = vo;
        // Only the three private types are handled here; any other type leaves the views as they
        // were.
        if (vo.type == ChatMessageVO.Type.PRIVATE_SYSTEM)
        {
            mineView.SetActive(false);
            friendView.SetActive(false);
            systemView.SetActive(true);
            s_SystemText.text = vo.message;
        }
        else if (vo.type == ChatMessageVO.Type.PRIVATE_REV)
        {
            mineView.SetActive(false);
            friendView.SetActive(true);
            systemView.SetActive(false);

            o_Message.text = vo.message;
            o_Name.text = vo.sender.Account;
            // Sex 0 shows the women icon; any other value shows the man icon.
            o_Woman.gameObject.SetActive(vo.sender.Sex == 0u ? true : false);
            o_Man.gameObject.SetActive(vo.sender.Sex == 0u ? false : true);
            o_HeadIcon.ShowIcon(vo.sender.PassIcon, vo.sender.Icon, vo.sender.Id);

            // Text width is capped at 240 so long lines wrap. The bubble adds 25 by 15 padding, up
            // to 260 wide, and the row is at least 75 high. For a preferred size of 300 by 40, the
            // text is 240 by 40, the bubble is 260 by 55 and the row is max(75, 90) = 90.
            o_Message.rectTransform.sizeDelta = new Vector2(Mathf.Min(o_Message.preferredWidth, 240f), o_Message.preferredHeight);
            o_Bg.rectTransform.sizeDelta = new Vector2(Mathf.Min(o_Message.preferredWidth + 25f, 260f), o_Message.preferredHeight + 15f);
            layoutElement.preferredHeight = Mathf.Max(75f, o_Bg.rectTransform.sizeDelta.y + 35f);
        }
        else if (vo.type == ChatMessageVO.Type.PRIVATE_SEND)
        {
            mineView.SetActive(true);
            friendView.SetActive(false);
            systemView.SetActive(false);

            m_Message.text = vo.message;
            // Own messages take name, sex and icon from LoginManager rather than from vo.sender.
            m_Name.text = LoginManager.Account;
            m_Woman.gameObject.SetActive(LoginManager.sex == 0u ? true : false);
            m_Man.gameObject.SetActive(LoginManager.sex == 0u ? false : true);
            m_HeadIcon.ShowIcon(LoginManager.headPassIcon, LoginManager.headIconIndex, LoginManager.playerId);

            m_Message.rectTransform.sizeDelta = new Vector2(Mathf.Min(m_Message.preferredWidth, 240f), m_Message.preferredHeight);
            m_Bg.rectTransform.sizeDelta = new Vector2(Mathf.Min(m_Message.preferredWidth + 25f, 260f), m_Message.preferredHeight + 15f);
            // x is -80 minus the bubble width, so a wider bubble starts further left. A 75-wide
            // bubble goes to x = -155.
            m_Bg.rectTransform.localPosition = new Vector3(-80f - m_Bg.rectTransform.sizeDelta.x, -30f);
            layoutElement.preferredHeight = Mathf.Max(75f, m_Bg.rectTransform.sizeDelta.y + 35f);
        }
    }

    #endregion

    #region MonoBehaviour callbacks
    private void Awake()
    {
        // Paths must match the prefab's hierarchy. FindChild returns null for a missing child, and
        // the call that follows then throws.
        friendView = transform.FindChild("Friend").gameObject;
        o_Message = transform.FindChild("Friend/Text").GetComponent<Text>();
        o_HeadIcon = transform.FindChild("Friend/HeadIcon").gameObject.AddComponent<HeadIcon>();
        o_Bg = transform.FindChild("Friend/bg").GetComponent<Image>();
        o_Name = transform.FindChild("Friend/NameText").GetComponent<Text>();
        o_Woman = transform.FindChild("Friend/women");
        o_Man = transform.FindChild("Friend/man");

        mineView = transform.FindChild("Mine").gameObject;
        m_Message = transform.FindChild("Mine/Text").GetComponent<Text>();
        m_HeadIcon = transform.FindChild("Mine/HeadIcon").gameObject.AddComponent<HeadIcon>();
        m_Bg = transform.FindChild("Mine/bg").GetComponent<Image>();
        m_Name = transform.FindChild("Mine/NameText").GetComponent<Text>();
        m_Woman = transform.FindChild("Mine/women");
        m_Man = transform.FindChild("Mine/man");

        // Must be present on the prefab root, since SetMessage and height both use it.
        layoutElement = GetComponent<LayoutElement>();

        systemView = transform.FindChild("System").gameObject;
        s_SystemText = transform.FindChild("System/Text").GetComponent<Text>();
    }

    private void Start()
    {
        // SetParent keeps world scale by default, so the local scale is set back to 1.
        transform.localScale = Vector3.one;
    }

    private void Update()
    {

    }

    #endregion

    /// <summary>
    /// PrivateMsgScrollRect reads this to grow its content when a new cell is added.
    /// </summary>
    public float height
    {
        get { return layoutElement.preferredHeight; }
    }
    public void OnShow()
    {

        // Restores the same view choice as SetMessage without refilling text or sizes.
        if (chatMessageVO.type == ChatMessageVO.Type.PRIVATE_SYSTEM)
        {
            mineView.SetActive(false);
            friendView.SetActive(false);
            systemView.SetActive(true);
        }
        else if (chatMessageVO.type == ChatMessageVO.Type.PRIVATE_REV)
        {
            mineView.SetActive(false);
            friendView.SetActive(true);
            systemView.SetActive(false);
        }
        else if (chatMessageVO.type == ChatMessageVO.Type.PRIVATE_SEND)
        {
            mineView.SetActive(true);
            friendView.SetActive(false);
            systemView.SetActive(false);
        }
    }

    public void OnHide()
    {
        // Hides all three views; the cell object itself stays active.
        mineView.SetActive(false);
        friendView.SetActive(false);
        systemView.SetActive(false);
    }
}
