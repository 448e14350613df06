/*
 * A paged blacklist view shown through five fixed card slots. FriendPageOpponent wraps Card1 to
 * Card5 in FriendCardOpponent components, registers with FriendPageOpponentData, and on Open(true)
 * asks that singleton for the opponent list. The list lives in the FriendOpponentData singleton.
 * Search and sort change it there and call Refresh through FriendPageOpponentData.MAINUI, and
 * Refresh returns to page 1. Turn fetches one page with GetData and gives each card an entry or
 * null. Each card shows a name, the BeEatNum count and a status, and hides itself when its entry
 * is null.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using usercmd;

public class FriendCardOpponent : FriendCard 
{
	private GameObject HeadIcon;
	
	private Text PlayerName;
	
	private Text DefeatTimes;
	
	private Text GameStatus;
	
	/// <summary>
	/// A null entry means the slot is empty, and Open then hides the card.
	/// </summary>
	private RetBlackList.BlackUser DATA;

    private HeadIcon showPlayerProfileUtil;

	/// <summary>
	/// Starts hidden; Open activates it once an entry is inserted.
	/// </summary>
	void Awake()
	{
		HeadIcon = transform.Find ("HeadIcon").gameObject;
        // The HeadIcon component is added to the same child the HeadIcon field refers to, and Open
        // draws the player's icon through it.
        showPlayerProfileUtil = HeadIcon.gameObject.AddComponent<HeadIcon>();
		PlayerName = transform.Find ("PlayerName").gameObject.GetComponent<Text> ();
		DefeatTimes = transform.Find ("DefeatTimes").gameObject.GetComponent<Text> ();
		GameStatus = transform.Find ("GameStatus").gameObject.GetComponent<Text> ();
		
		gameObject.SetActive (false);
	}
	
	public override void Open ()
	{
		if (DATA != null)
		{
			PlayerName.text = DATA.Account;
			// DATA.BeEatNum is concatenated between two fixed labels as is.
			DefeatTimes.text = "被捕食" + DATA.BeEatNum + "次";
			GameStatus.text = CheckState ((PlayerStatus)DATA.State);
			gameObject.SetActive (true);
            showPlayerProfileUtil.ShowIcon(DATA.PassIcon, DATA.Icon, DATA.Id);
		}
		else
			gameObject.SetActive (false);
	}

	public override void Close ()
	{
		
	}

	public void Insert (RetBlackList.BlackUser _data)
	{
		DATA = _data;
	}
	
	public void Clear ()
	{
		DATA = null;
	}
	
	string CheckState(PlayerStatus status)
	{
        // Uses the colourless status text, unlike the follow card, which uses
        // GeneralUtils.CheckState.
        return GeneralUtils.CheckStateWithoutColor(status);
	}

	string CheckSex(uint sex)
	{
		switch (sex)
		{
		case 1:
			return "她";
		case 0:
			return "他";
		}
		return "什么鬼";
	}
}
public class FriendPageOpponent : FriendPage 
{
	public GameObject TurnPage;
	
	public GameObject Title;

	public Text PageIndex;
	
	public Button BtnLeft;
	
	public Button BtnRight;
	
	public InputField SearchBox;
	
	public Dropdown FilterBox;
	
	private List<FriendCardOpponent> CARDS = new List<FriendCardOpponent>();
	
	/// <summary>
	/// One-based; Turn passes CurrentPage-1 to GetData.
	/// </summary>
	int CurrentPage = 1;
	
	private List<usercmd.RetBlackList.BlackUser> CurrentPageDatas = new List<usercmd.RetBlackList.BlackUser>();
	
	public override void OnAwake ()
	{
		Title = transform.Find ("Title").gameObject;
		
		SearchBox = transform.Find ("SEARCHBOX").gameObject.GetComponent<InputField> ();
		
		SearchBox.onValueChanged.AddListener (SearchBoxOnChangeValue);
		
		FilterBox = transform.Find ("FILTERBOX").gameObject.GetComponent<Dropdown> ();
		
		FilterBox.onValueChanged.AddListener (FilterBoxOnChangeValue);
		
		TurnPage = transform.Find ("TurnPage").gameObject;
		
		CARDS.Add (transform.Find ("List/Card1").gameObject.AddComponent<FriendCardOpponent> ());
		
		CARDS.Add (transform.Find ("List/Card2").gameObject.AddComponent<FriendCardOpponent> ());
		
		CARDS.Add (transform.Find ("List/Card3").gameObject.AddComponent<FriendCardOpponent> ());
		
		CARDS.Add (transform.Find ("List/Card4").gameObject.AddComponent<FriendCardOpponent> ());
		
		CARDS.Add (transform.Find ("List/Card5").gameObject.AddComponent<FriendCardOpponent> ());
		
		PageIndex = transform.Find ("TurnPage/PageIndex").GetComponent<Text> ();
		
		BtnLeft = transform.Find ("TurnPage/BtnLeft").GetComponent<Button> ();
		
		BtnLeft.onClick.AddListener (LeftOnClick);
		
		BtnRight = transform.Find ("TurnPage/BtnRight").GetComponent<Button> ();
		
		BtnRight.onClick.AddListener (RightOnClick);
		
		SingletonBase<FriendPageOpponentData>.Ins.Setup (this);
	}
	
	public override void Open (bool result)
	{
		gameObject.SetActive (result);
		Title.SetActive (result);
		if (result)
		{
			SingletonBase<FriendManagerData>.Ins.OnChoose (this);
			SingletonBase<FriendPageOpponentData>.Ins.RequestGetOpponent();
		}
		else
		{
			Debug.Log(name + " Open: " + result);
			// If the box held text, clearing it fires SearchBoxOnChangeValue and resets the search
			// in FriendOpponentData.
			SearchBox.text = string.Empty;
		}
	}
	
	public override void Refresh()
	{
		Check ();
		Turn (1);
	}
	
	/// <summary>
	/// Refills only the slots covered by the cached CurrentPageDatas; slots past its count keep
	/// their previous content.
	/// </summary>
	public void RefreshCurrentPage()
	{
		for (int i=0; i<CurrentPageDatas.Count; i++)
		{
			CARDS[i].Insert (CurrentPageDatas[i]);
			CARDS[i].Open ();
		}
	}
	
	public void LeftOnClick()
	{
		int NewPage = CurrentPage - 1;
		Turn (NewPage);
	}
	
	public void RightOnClick()
	{
		int NewPage = CurrentPage + 1;
		Turn (NewPage);
	}
	
	/// <summary>
	/// Shows the page-turn controls only when FriendOpponentData.TOTAL has entries.
	/// </summary>
	public void Check()
	{
		if (SingletonBase<FriendOpponentData>.Ins.TOTAL.Count == 0)
		{
			TurnPage.gameObject.SetActive (false);
		}
		else
		{
			TurnPage.gameObject.SetActive (true);
		}
	}
	
	/// <summary>
	/// Pages outside 1 to MaxPage leave CurrentPage and the label as they were, but the current
	/// page is still refetched. If MaxPage is 0, Turn(1) keeps the old label. With 7 entries and a
	/// MaxPage of 2, page 2 would fill two cards and give the other three null, which hides them.
	/// </summary>
	public void Turn(int NewPage)
	{
		int MaxPage = SingletonBase<FriendOpponentData>.Ins.GetMaxPage (CARDS.Count);
		if (NewPage > 0 && NewPage <= MaxPage)
		{
			CurrentPage = NewPage;
			PageIndex.text = NewPage.ToString() + "/" + MaxPage.ToString();
		}
		
		CurrentPageDatas = SingletonBase<FriendOpponentData>.Ins.GetData (CurrentPage-1, CARDS.Count);
		for (int i=0; i<CARDS.Count; i++)
		{
			if (i < CurrentPageDatas.Count)
			{
				CARDS[i].Insert (CurrentPageDatas[i]);
			}
			else
			{
				CARDS[i].Insert (null);
			}
			CARDS[i].Open ();
		}
	}
	
	public void SearchBoxOnChangeValue( string txt )
	{
		
		SingletonBase<FriendOpponentData>.Ins.SearchBox( txt );
		SingletonBase<FriendPageOpponentData>.Ins.MAINUI.Refresh ();
	}
	
	public void FilterBoxOnChangeValue( int index )
	{
		// The dropdown index is cast straight to SortType3, so the option order must follow that
		// enum.
		SingletonBase<FriendOpponentData>.Ins.Sort( (SortType3)index );
		SingletonBase<FriendPageOpponentData>.Ins.MAINUI.Refresh ();
	}
}
