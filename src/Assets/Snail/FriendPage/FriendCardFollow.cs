/*
 * A single card for a followed player. Awake finds the child widgets, wires the buttons and hides
 * the card. The owning page then calls Insert to store a RelationUser and Open to fill the widgets
 * from it. Open shows the card only when data is present, so Insert(null) followed by Open hides
 * an unused slot. The click handlers pass DATA on to the profile panel, the chat module, the
 * remark dialog or the FriendPageFollowData singleton. Cancel-follow and blacklist first open a
 * MessageBox and hand it the request method as a callback instead of calling it directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendCardFollow : FriendCard
{
	private HeadIcon HeadIcon;

	private Image FriendType;

	private Text FollowAndFans;

	private Text PlayerName;

	private Text GameStatus;

	private Button BtnJoinGame;

    private Button headIconBtn;

    private Button chatBtn;

    private usercmd.RelationUser DATA;

	void Awake()
	{
		// HeadIcon is added as a new component rather than fetched, while the same child's
		// existing Button is fetched on the next line to open the profile.
		HeadIcon = transform.Find("HeadIcon").gameObject.AddComponent<HeadIcon>();
        headIconBtn =  transform.Find("HeadIcon").gameObject.GetComponent<Button>();
		FriendType = transform.Find("HeadIcon/FriendType").gameObject.GetComponent<Image> ();
		PlayerName = transform.Find ("PlayerName").gameObject.GetComponent<Text> ();
		FollowAndFans = transform.Find ("FollowAndFans").gameObject.GetComponent<Text> ();
		GameStatus = transform.Find ("GameStatus").gameObject.GetComponent<Text> ();
		BtnJoinGame = transform.Find ("JoinGame").gameObject.GetComponent<Button> ();
        chatBtn = transform.FindChild("Chat").GetComponent<Button>();
		BtnJoinGame.onClick.AddListener (JoinGameOnClick);
        headIconBtn.onClick.AddListener(onShowProfile);
        chatBtn.onClick.AddListener(OnChat);
        // The lambda reads DATA when clicked, not when registered, so it always uses the entry
        // from the latest Insert.
        transform.Find("Remark").GetComponent<Button>().onClick.AddListener(() => SingletonBase<FriendManagerData>.Ins.MAINUI.DIALOGSETREMARK.Open(DATA));
        transform.Find("CancelFollow").GetComponent<Button>().onClick.AddListener(CancelFollowOnClick);
        transform.Find("AddBlacklist").GetComponent<Button>().onClick.AddListener(AddBlacklistOnClick);
		// Starts hidden; Open activates it only after data has been inserted.
		gameObject.SetActive (false);
	}

    private void onShowProfile()
    {
        if (DATA != null)
        {
            ProfileManager.ShowPanel(DATA.Id);
        }
    }

	public override void Open ()
	{
		if (DATA != null) {
            HeadIcon.ShowIcon(DATA.PassIcon,DATA.Icon,DATA.Id);
			
			PlayerName.text = DATA.Account;
			FollowAndFans.text = "关注" + DATA.Follows.ToString() + " / 粉丝" + DATA.Fans.ToString();
			// State is cast to PlayerStatus and turned into display text by
			// GeneralUtils.CheckState.
			GameStatus.text = CheckStatus((PlayerStatus)DATA.State);
			CheckBtn();
			CheckFriendType ();
			gameObject.SetActive (true);
		} else
			gameObject.SetActive (false);
	}

	void HandleAction (object obj)
	{
	}

	/// <summary>
	/// Join is clickable only for the two in-game statuses GAMEING and GAMEING_CAMP, and disabled
	/// for every other status. DATA is read without a null check, so this relies on Open having
	/// checked it first.
	/// </summary>
	void CheckBtn()
    {
        PlayerStatus status = (PlayerStatus)DATA.State;
        if (status== PlayerStatus.GAMEING||
         status== PlayerStatus.GAMEING_CAMP)
		{
			BtnJoinGame.interactable = true;
		}
		else
		{
			BtnJoinGame.interactable = false;
		}
	}

	/// <summary>
	/// Only the Friend relation shows the FriendType badge; Stranger, Follow and Fans hide it, and
	/// any other value logs an error and leaves the badge as it was.
	/// </summary>
	void CheckFriendType()
	{
        switch ((FriendLevel)DATA.RelType)
        {
			case FriendLevel.Stranger:
				FriendType.gameObject.SetActive (false);
			break;
			case FriendLevel.Follow:
				FriendType.gameObject.SetActive (false);
			break;
			case FriendLevel.Fans:
				FriendType.gameObject.SetActive (false);
			break;
			case FriendLevel.Friend:
			FriendType.gameObject.SetActive (true);
			break;
			default:
				Debug.LogError ("什么鬼关系");
			break;
		}
	}

	public override void Close ()
	{
	}

	public void Insert (usercmd.RelationUser _data)
	{
		DATA = _data;
	}

	public void Clear ()
	{
		DATA = null;
	}

	string CheckStatus(PlayerStatus status)
	{
        return GeneralUtils.CheckState(status);
        
	}

	public void JoinGameOnClick()
	{
		SingletonBase<FriendPageFollowData>.Ins.RequestJoinRoom (DATA);
	}

	public void CancelFollowOnClick()
	{
		// BeginCancelFollow is passed to the dialog rather than called here, so the click alone
		// sends no request.
		SingletonBase<MessageBox>.Ins.Open ("确定取消Ta的关注 ? ", BeginCancelFollow, null, "确定", "取消");
	}

	void BeginCancelFollow()
	{
		SingletonBase<FriendPageFollowData>.Ins.RequestCancelFollow (DATA);
	}

	public void AddBlacklistOnClick()
	{
		// Same pattern as cancel-follow: the blacklist request goes out only through
		// BeginAddBlacklist handed to the dialog.
		SingletonBase<MessageBox>.Ins.Open ("是否把Ta加入黑名单 ? ", BeginAddBlacklist, null, "确定", "取消");
	}

	void BeginAddBlacklist()
	{
		SingletonBase<FriendPageFollowData>.Ins.RequestAddToBlacklist (DATA);
	}
    void OnChat()
    {
        ModuleManager.Show(ModuleType.CHAT_PANEL, DATA);
    }
}
