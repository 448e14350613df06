/*
 * Displays one player found by the shake feature as a card with head icon, name, distance and
 * follow button, and forwards follow clicks to the owning FriendUIYaoYiYao through MANAGERUI.
 * Online must run before Open, because Open reads the components that Online looks up.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class FriendCardYaoYiYao : MonoBehaviour
{
    public FriendUIYaoYiYao MANAGERUI;
    HeadIcon headIcon;
    public Text PlayerName;
    public Text Distance;
    public Button BtnFollow;
    public Text TxtFollow;
    public RetUser DATA;

    public void Online()
    {
        headIcon = transform.Find("HeadIcon").gameObject.AddComponent<HeadIcon>();
        PlayerName = transform.Find("PlayerName").GetComponent<Text>();
        Distance = transform.Find("Distance").GetComponent<Text>();
        BtnFollow = transform.Find("BtnFollow").GetComponent<Button>();
        TxtFollow = transform.Find("BtnFollow/TxtFollow").GetComponent<Text>();
        BtnFollow.onClick.AddListener(FollowOnClick);
    }

    public void Open(RetUser _data)
    {
        DATA = _data;
        CheckStatus();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void CheckStatus()
    {
        headIcon.ShowIcon(DATA.PassIcon, DATA.Icon, DATA.Id);
        PlayerName.text = DATA.Account;
        // Distance is shown in metres, so a distance of 35 renders as "35m".
        Distance.text = DATA.Distance.ToString() + "m";
        // A followed player gets a disabled button with the followed label, and anyone else keeps
        // a clickable follow button.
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

    void FollowOnClick()
    {
        MANAGERUI.Follow(this);
    }
}
