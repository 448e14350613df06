/*
 * A standalone page-turn widget. Awake finds its label and arrow buttons and hooks click handlers
 * that do nothing, so only SetIndex changes what it shows, written as "current / max".
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendTurnPage : MonoBehaviour
{
	public Text PageIndex;

	public Button BtnLeft;

	public Button BtnRight;

	public void Awake()
	{
		PageIndex = transform.Find ("PageIndex").GetComponent<Text> ();
		BtnLeft = transform.Find ("BtnLeft").GetComponent<Button> ();
		BtnLeft.onClick.AddListener (LeftOnClick);
		BtnRight = transform.Find ("BtnRight").GetComponent<Button> ();
		BtnRight.onClick.AddListener (RightOnClick);
	}

	public void SetIndex(int Current, int Max)
	{
		PageIndex.text = Current.ToString () + " / " + Max.ToString ();
	}

	public void LeftOnClick()
	{
	}
	
	public void RightOnClick()
	{
	}
}
