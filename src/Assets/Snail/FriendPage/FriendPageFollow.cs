/*
 * A paged list of followed players, shown through five fixed card slots. OnAwake finds the
 * widgets, wraps Card1 to Card5 in FriendCardFollow components and registers the page with the
 * FriendPageFollowData singleton, and Open(true) asks that singleton for the list. The player list
 * itself lives in the FriendFollowData singleton. Search, sort and the check mark each change it
 * there and then call Refresh through FriendPageFollowData.MAINUI, which returns to page 1. Turn
 * pulls one page of entries with GetData and fills or empties each slot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FriendPageFollow : FriendPage 
{
	public GameObject TurnPage;

	public GameObject Title;

	public Toggle CheckMark;

	public Text PageIndex;

	public Button BtnLeft;

	public Button BtnRight;

	public InputField SearchBox;

	public Dropdown FilterBox;
	
	private List<FriendCardFollow> CARDS = new List<FriendCardFollow>();

	/// <summary>
	/// One-based page number; Turn subtracts one before asking FriendFollowData for a page.
	/// </summary>
	int CurrentPage = 1;

    private List<usercmd.RelationUser> CurrentPageDatas = new List<usercmd.RelationUser>();

	public override void OnAwake ()
	{
		Title = transform.Find ("Title").gameObject;

		SearchBox = transform.Find ("SEARCHBOX").gameObject.GetComponent<InputField> ();

		SearchBox.onValueChanged.AddListener (SearchBoxOnChangeValue);

		SearchBox.onEndEdit.AddListener (SearchBoxOnEndEdit);
		
		FilterBox = transform.Find ("FILTERBOX").gameObject.GetComponent<Dropdown> ();
		
		FilterBox.onValueChanged.AddListener (FilterBoxOnChangeValue);

		TurnPage = transform.Find ("TurnPage").gameObject;

		CheckMark = transform.Find ("CheckMark").gameObject.GetComponent<Toggle> ();

		CheckMark.onValueChanged.AddListener (CheckMarkOnChange);

		// The five card slots set the page size: CARDS.Count is what GetMaxPage and GetData
		// receive.
		CARDS.Add (transform.Find ("List/Card1").gameObject.AddComponent<FriendCardFollow> ());

		CARDS.Add (transform.Find ("List/Card2").gameObject.AddComponent<FriendCardFollow> ());

		CARDS.Add (transform.Find ("List/Card3").gameObject.AddComponent<FriendCardFollow> ());

		CARDS.Add (transform.Find ("List/Card4").gameObject.AddComponent<FriendCardFollow> ());

		CARDS.Add (transform.Find ("List/Card5").gameObject.AddComponent<FriendCardFollow> ());

		PageIndex = transform.Find ("TurnPage/PageIndex").GetComponent<Text> ();

		BtnLeft = transform.Find ("TurnPage/BtnLeft").GetComponent<Button> ();

		BtnLeft.onClick.AddListener (LeftOnClick);

		BtnRight = transform.Find ("TurnPage/BtnRight").GetComponent<Button> ();

		BtnRight.onClick.AddListener (RightOnClick);

		// Registers this page with FriendPageFollowData once every widget and card above has been
		// found.
		SingletonBase<FriendPageFollowData>.Ins.Setup (this);
	}

	public override void Open (bool result)
	{
		gameObject.SetActive (result);
		Title.SetActive (result);
		if (result)
		{
			// If the check mark was on, switching it off fires CheckMarkOnChange, which updates
			// the filter and refreshes before the new request goes out.
			CheckMark.isOn = false;
			SingletonBase<FriendManagerData>.Ins.OnChoose (this);
			SingletonBase<FriendPageFollowData>.Ins.RequestOpen (FriendPageFollowData.Action.Open, 0, 9999);
		}
		else
		{
			// If the box held text, clearing it fires SearchBoxOnChangeValue with an empty string,
			// which shows the check mark again and resets the search.
			SearchBox.text = string.Empty;
		}
	}

	/// <summary>
	/// Always goes back to page 1, so any search, sort or check mark change also resets paging.
	/// </summary>
	public override void Refresh()
	{
		Check ();
		Turn (1);
	}

	/// <summary>
	/// Rewrites only the slots covered by the cached CurrentPageDatas without fetching a new page;
	/// slots past its count keep what they showed.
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
	/// Hides the page-turn controls when FriendFollowData holds no players.
	/// </summary>
	public void Check()
	{
		if (SingletonBase<FriendFollowData>.Ins.PLAYERS.Count == 0)
		{
			TurnPage.gameObject.SetActive (false);
		}
		else
		{
			TurnPage.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Out-of-range pages are ignored but the current page is still reloaded. For example, with
	/// MaxPage 3, Turn(4) from page 3 keeps CurrentPage at 3 and the label unchanged, then refills
	/// page 3. Slots past the returned entries get null, so their Open hides them.
	/// </summary>
	public void Turn(int NewPage)
	{
		int MaxPage = SingletonBase<FriendFollowData>.Ins.GetMaxPage (CARDS.Count);
		if (NewPage > 0 && NewPage <= MaxPage)
		{
			CurrentPage = NewPage;
			PageIndex.text = NewPage.ToString() + "/" + MaxPage.ToString();
		}

		CurrentPageDatas = SingletonBase<FriendFollowData>.Ins.GetData (CurrentPage-1, CARDS.Count);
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
		// While text is present the check mark is switched off and hidden; turning it off can
		// itself fire CheckMarkOnChange and a refresh before the search refresh below.
		if (txt.Length > 0)
		{
			CheckMark.isOn = false;
			CheckMark.gameObject.SetActive (false);
		}
		else if  (txt.Length <= 0)
		{
			CheckMark.gameObject.SetActive (true);
		}

		SingletonBase<FriendFollowData>.Ins.SearchBox( txt );
		SingletonBase<FriendPageFollowData>.Ins.MAINUI.Refresh ();
	}

	public void SearchBoxOnEndEdit( string txt )
	{
	}

	public void FilterBoxOnChangeValue( int index )
	{
		// The dropdown index is cast straight to SortType1, so the option order must match that
		// enum's order.
		SingletonBase<FriendFollowData>.Ins.Sort( (SortType1)index );
		SingletonBase<FriendPageFollowData>.Ins.MAINUI.Refresh ();
	}

	public void CheckMarkOnChange(bool isChecked)
	{
		SingletonBase<FriendFollowData>.Ins.CheckMark( isChecked );
		SingletonBase<FriendPageFollowData>.Ins.MAINUI.Refresh ();
	}
}
