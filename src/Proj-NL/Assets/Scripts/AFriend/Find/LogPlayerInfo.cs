/*
 * Shows a search-result popup with a head icon, age, account ID and follow button.
 * FriendUIFindPlayer calls Online to wire the children, then Open with a search result. The follow
 * button hands that result back to FriendUIFindPlayer.Follow, and the mask button hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class LogPlayerInfo : MonoBehaviour
{
    FriendUIFindPlayer MANAGERUI;

    public Button BtnMask;
    public HeadIcon HeadIcon;
    public Text AgeAndLocation;
    public Text AcountID;
    public Button BtnFollow;
    private Text TxtFollow;

    private RetSearchUser PLAYER;

    public void Online(FriendUIFindPlayer _MANAGERUI)
    {
        MANAGERUI = _MANAGERUI;

        BtnMask = transform.Find("BtnMask").GetComponent<Button>();
        BtnMask.onClick.AddListener(Close);
        GameObject icon = transform.Find("Table/HeadIcon").gameObject;
        HeadIcon = icon.AddComponent<HeadIcon>();
        AgeAndLocation = transform.Find("Table/AgeAndLocation").GetComponent<Text>();
        AcountID = transform.Find("Table/AgeAndLocation/AcountID").GetComponent<Text>();
        BtnFollow = transform.Find("Table/BtnFollow").GetComponent<Button>();
        BtnFollow.onClick.AddListener(FollowOnClick);
        TxtFollow = transform.Find("Table/BtnFollow/Text").GetComponent<Text>();
    }

    public void Open(RetSearchUser player)
    {
        PLAYER = player;

        string NAME = player.Age.ToString();
        string ID = player.Account;

        gameObject.SetActive(true);
        HeadIcon.ShowIcon(player.PassIcon, player.Icon, player.Id);
        AgeAndLocation.text = NAME + "岁";
        AcountID.text = ID;

        // Results that are already friends get a disabled button with the followed label; others
        // can be followed.
        BtnFollow.interactable = !player.IsFriend;

        if (player.IsFriend)
        {
            TxtFollow.text = "已关注";
        }
        else
        {
            TxtFollow.text = "+关注";
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void FollowOnClick()
    {
        // Follows whichever result the last Open stored.
        MANAGERUI.Follow(PLAYER);
    }
}
