/*
 * A list entry for one private chat partner, made by cloning a template and attaching this
 * component. Awake caches child widgets by fixed paths, UpdateFriendInfo fills them from a
 * UserDetail, and the count property drives an unread badge that is hidden at zero or below. While
 * the toggle is on, Update resets the count to zero, so the selected partner never shows a badge.
 * OnShow and OnHide switch only the FriendInfo child, leaving the toggle object itself active.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 聊天好友选择按钮
/// </summary>
public class ChatFriendToggle : MonoBehaviour, IMessageCell
{
    private Transform friendInfoView;
    private Text gameStatus;
    private HeadIcon headIcon;
    private Text nameText;

    /// <summary>
    /// 聊天提示数量
    /// </summary>
    private Transform countView;
    private Text countText;
    private int _count;

    /// <summary>
    /// 用户数据
    /// </summary>
    public usercmd.UserDetail friendData;

    public Toggle toggle;

    public int count 
    { 
        get 
        {
            return _count;
        } 
        set 
        {
            _count = value;
            UpdateCountView();
        } 
    }

    /// <summary>
    /// A null template returns null. The clone is activated before AddComponent, so Awake runs
    /// inside AddComponent and the widget fields are ready when Create returns.
    /// </summary>
    public static ChatFriendToggle Create(GameObject origin)
    {
        if (origin != null)
        {
            GameObject go = Instantiate<GameObject>(origin);
            go.SetActive(true);
            ChatFriendToggle toggle = go.gameObject.AddComponent<ChatFriendToggle>();
            return toggle;
        }
        return null;
    }

    void Awake()
    {
        friendInfoView = transform.FindChild("FriendInfo");
        gameStatus = transform.FindChild("FriendInfo/GameStatus").GetComponent<Text>();
        nameText = transform.FindChild("FriendInfo/NameText").GetComponent<Text>();
        headIcon = transform.FindChild("FriendInfo/HeadIcon").gameObject.AddComponent<HeadIcon>();
        countView = transform.FindChild("FriendInfo/CountView");
        countText = transform.FindChild("FriendInfo/CountView/Text").GetComponent<Text>();
        toggle = GetComponent<Toggle>();
    }

    void OnDestroy()
    {
    }

    internal void UpdateFriendInfo(usercmd.UserDetail userDetail)
    {
        friendData = userDetail;
        // The raw State number is cast to PlayerStatus before being turned into display text.
        gameStatus.text = GeneralUtils.CheckState((PlayerStatus)userDetail.State);
        nameText.text = friendData.Account;
        headIcon.ShowIcon(userDetail.PassIcon, userDetail.Icon);
    }

    private void UpdateCountView()
    {
        // A count of 0 or below hides the badge; 3 shows it with the text "3".
        if (count <= 0)
        {
            countView.gameObject.SetActive(false);
        }
        else
        {
            countView.gameObject.SetActive(true);
            countText.text = count.ToString();
        }
    }

    void Start()
    {
        transform.localScale = Vector3.one;
    }

    void Update()
    {
        // The check on count > 0 keeps the setter, and so the badge update, from running every
        // frame once the count is already zero.
        if (toggle.isOn && count > 0)
        {
            count = 0;
        }
    }

    public void OnShow()
    {
        friendInfoView.gameObject.SetActive(true);
    }

    public void OnHide()
    {
        friendInfoView.gameObject.SetActive(false);
    }
}
