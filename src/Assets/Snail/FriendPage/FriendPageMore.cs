/*
 * A trailing card with one button that asks its FriendPageNear owner for more nearby players; Open
 * and Close do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendCardMore : FriendCard 
{
	public Button BtnMore;

	private FriendPageNear MANAGER;
	
	public void Setup(FriendPageNear _MANAGER)
	{
		MANAGER = _MANAGER;
		BtnMore = transform.Find ("Btn").GetComponent<Button> ();
		BtnMore.onClick.AddListener (MoreOnClick);
	}

	public void MoreOnClick()
	{
		MANAGER.GetMore ();
	}

	public override void Open ()
	{
		
	}

	public override void Close ()
	{
		
	}
}
