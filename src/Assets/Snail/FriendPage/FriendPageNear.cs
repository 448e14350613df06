/*
 * A scrolling list of nearby players built from cards cloned at run time. FriendPageNear keeps one
 * FriendCardMore as the last entry of CARDS. Refresh reuses or clones a FriendCardNear in front of
 * it for each player in FriendPageNearData.PLAYERS, stacks the cards below StartAnchor and sizes
 * the scroll content to their summed heights. A follow click goes back to the page, which
 * remembers the card so RefreshOnly can mark it followed. Closing the page clears the data
 * singleton and destroys the cloned cards.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FriendCardNear : FriendCard
{	
	public  FriendPageNear MANAGER;
	
	/// <summary>
	/// Set directly by FriendPageNear.BuildCard; Open reads it without a null check, so it has to
	/// be assigned first.
	/// </summary>
	public  usercmd.RetUser DATA;

    public  HeadIcon HeadIcon;
    public Text TxtPlayerName;

	public Text TxtDistance;

	public Button BtnFollow;

	public Text TxtFollow;

    private Button headIconBtn;
	public void Awake()
	{
		HeadIcon = transform.Find ("HeadIcon").gameObject.AddComponent<HeadIcon>();
		TxtPlayerName = transform.Find ("PlayerName").GetComponent<Text> ();
		TxtDistance = transform.Find ("Distance").GetComponent<Text> ();
		BtnFollow = transform.Find ("Follow").GetComponent<Button> ();
		TxtFollow = transform.Find ("Follow/Text").GetComponent<Text> ();
		BtnFollow.onClick.AddListener (BtnOnClick);
        headIconBtn = transform.Find("HeadIcon").gameObject.GetComponent<Button>();
        headIconBtn.onClick.AddListener(onShowProfile);

	}

    private void onShowProfile()
    {
        if (DATA != null)
        {
            ProfileManager.ShowPanel(DATA.Id);
        }
    }
	
	public void Setup(FriendPageNear _MANAGER)
	{
		MANAGER = _MANAGER;
	}
	
	public override void Open()
    {
        this.HeadIcon.ShowIcon(DATA.PassIcon,DATA.Icon,DATA.Id);
		TxtPlayerName.text = DATA.Account;
		TxtDistance.text = DATA.Distance + "m";
		// Follow is disabled for players already marked IsFriend, and the button label is set to
		// match.
		BtnFollow.interactable = !DATA.IsFriend;
		if (DATA.IsFriend)
		{
			TxtFollow.text = "已关注";
		}
		else
		{
			TxtFollow.text = "+关注";
		}
	}
	
	public override void Close ()
	{
	}
	
	/// <summary>
	/// The type argument is ignored; setting DATA.IsFriend makes a later Open show the same
	/// followed state.
	/// </summary>
	public void Set(int type)
	{
		BtnFollow.interactable = false;
		TxtFollow.text = "已关注";
		DATA.IsFriend = true;
	}
	
	public void Clear()
	{
		DATA = null;
		MANAGER = null;
	}
	
	public void BtnOnClick()
	{
		MANAGER.Follow (this);
	}
}
public class FriendPageNear : FriendPage 
{
	public RectTransform StartAnchor;

	public GameObject CardBase;

    public GameObject LIST;
	
	public RectTransform Content;
	
	private FriendCardNear CardOnChoose;
	
	/// <summary>
	/// The FriendCardMore added in OnAwake stays last. Near cards are inserted before it, and Clear
	/// removes everything except it.
	/// </summary>
	public List<FriendCard> CARDS = new List<FriendCard>();      
	
	public void Update()
	{
	}
	
	public override void OnAwake ()
	{	
		CardBase = transform.Find ("Scroll/View/CardBase").gameObject;
		Content = transform.Find ("Scroll/View/Content").GetComponent<RectTransform>();
		FriendCardMore card_more = transform.Find ("Scroll/View/Content/CardMore").gameObject.AddComponent<FriendCardMore>();
		card_more.Setup (this);
		CARDS.Add (card_more);
		StartAnchor = transform.Find ("Scroll/View/Content/StartAnchor").GetComponent<RectTransform>();
		LIST = transform.Find ("Scroll/View/Content").gameObject;
		SingletonBase<FriendPageNearData>.Ins.Setup (this);
	}

	public override void Open (bool result)
	{
		if (result)
		{
            // Requests only when the page is not yet active, so reopening an already visible page
            // does not refetch; SetActive runs afterwards.
            if (!gameObject.activeInHierarchy)
            SingletonBase<FriendPageNearData>.Ins.RequestGetNearPlayer (FriendPageNearData.Mode.Refresh, 10);
		}
		else
		{
			SingletonBase<FriendPageNearData>.Ins.Clear ();
			Clear ();
		}
		gameObject.SetActive (result);
	}

	/// <summary>
	/// The card is stored before requesting so RefreshOnly can update it; a second follow before
	/// the reply replaces it.
	/// </summary>
	public void Follow(FriendCardNear _card)
	{
		CardOnChoose = _card;
		SingletonBase<FriendPageNearData>.Ins.RequestFollow (_card.DATA);
	}

	public void GetMore()
	{
		SingletonBase<FriendPageNearData>.Ins.RequestGetNearPlayer (FriendPageNearData.Mode.Append, 10);
	}
	
	public override void Refresh()
	{
		BuildCard ();
		ArrageCard ();
		CheckContent ();
	}
	
	/// <summary>
	/// Slot i reuses CARDS[i] while i is below CARDS.Count-1, which is the number of near cards in
	/// front of the more card. Otherwise it clones CardBase and inserts the clone just before the
	/// more card. For example, with 3 near cards and 5 players, indexes 0 to 2 are reused and 3 and
	/// 4 are cloned. Existing cards beyond the player count are left untouched.
	/// </summary>
	void BuildCard()
	{
		for (int i=0; i<SingletonBase<FriendPageNearData>.Ins.PLAYERS.Count; i++)
		{
			FriendCardNear card  = null;
			if (i < CARDS.Count-1)
			{
				card = CARDS[i] as FriendCardNear;
			}
			else
			{
				card = Create(CardBase);
				CARDS.Insert (CARDS.Count-1, card);
			}
			
			card.Setup (this);
			card.DATA = SingletonBase<FriendPageNearData>.Ins.PLAYERS[i];
			card.Open ();
		}
	}
	
	/// <summary>
	/// The first card sits at StartAnchor and each later card, the more card included, is placed
	/// below the previous one, so order in CARDS is display order.
	/// </summary>
	void ArrageCard()
	{
		for (int i=0; i<CARDS.Count; i++)
		{
			FriendCard card = CARDS[i];
			if (i == 0)
			{
				card.Self.localPosition = StartAnchor.localPosition;
			}
			else
			{
				card.Near(CARDS[i-1], FriendCard.NearType.Bottom);
			}
		}
	}
	
	/// <summary>
	/// Content height is the sum of every card height, more card included, with no spacing added.
	/// </summary>
	void CheckContent()
	{
		float height = 0;
		for (int i=0; i<CARDS.Count; i++)
		{
			height +=  CARDS[i].Self.rect.height;
		}
		Content.sizeDelta = new Vector2 (Content.sizeDelta.x, height);
	}
	
	public void RefreshOnly()
	{
		if (CardOnChoose != null)
		{
			CardOnChoose.Set (0);
		}
	}
	
	/// <summary>
	/// Clones the template under LIST and resets its local position and scale; ArrageCard later
	/// overwrites the position.
	/// </summary>
	FriendCardNear Create(GameObject baseGO)
	{
		GameObject card = SingletonBase<FriendTool>.Ins.Copy (baseGO);
		FriendCardNear cardOfNear = card.AddComponent<FriendCardNear> ();
		SingletonBase<FriendTool>.Ins.SetParent (card.transform, LIST.transform);
		SingletonBase<FriendTool>.Ins.SetLocalPosition (card.transform, Vector3.zero);
		SingletonBase<FriendTool>.Ins.SetLocalScale (card.transform, Vector3.one);
		card.SetActive (true);
		return cardOfNear;
	}
	
	/// <summary>
	/// i never advances because each pass removes CARDS[0]; the loop ends when only the more card
	/// remains, and null entries are removed without a Destroy.
	/// </summary>
	public void Clear()
	{
		int i = 0;
		while (i < CARDS.Count-1)
		{
			FriendCard card = CARDS[i];
			if (card != null)
			{
				GameObject.Destroy (card.gameObject);
				CARDS.RemoveAt (i);
			}
			else
				CARDS.RemoveAt (i);
		}
	}
}
