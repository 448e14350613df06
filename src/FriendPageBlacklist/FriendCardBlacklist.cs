/*
 * Shows one blacklist entry on a card. Insert stores a ban record, and Open fills in the name, the
 * elapsed time and the head icon, or hides the card when nothing is stored. The remove button
 * sends the record's ToId to FriendPageBlacklistData. Awake looks up children by fixed names, so
 * the prefab needs HeadIcon, PlayerName, AddTime and BtnRemove children.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using usercmd;

public class FriendCardBlacklist : FriendCard
{
    GameObject headIcon;
    Text PlayerName;
    Text AddTime;
    Button BtnRemove;

    private RetBanInfoList.BanInfoMsg DATA;
    private HeadIcon showPlayerProfileUtil;

    private void Awake()
    {
        headIcon = transform.Find("HeadIcon").gameObject;
        showPlayerProfileUtil = headIcon.gameObject.AddComponent<HeadIcon>();
        PlayerName = transform.Find("PlayerName").gameObject.GetComponent<Text>();
        AddTime = transform.Find("AddTime").gameObject.GetComponent<Text>();
        BtnRemove = transform.Find("BtnRemove").gameObject.GetComponent<Button>();
        BtnRemove.onClick.AddListener(RemoveOnClick);

        // Cards start hidden until Open finds stored data.
        gameObject.SetActive(false);
    }

    public override void Open()
    {
        if (DATA != null)
        {
            PlayerName.text = DATA.Account;
            CheckTime(DATA.Time);

            gameObject.SetActive(true);
            showPlayerProfileUtil.ShowIcon(DATA.PassIcon, DATA.Icon, DATA.ToId);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public override void Close()
    {

    }

    /// <summary>
    /// Treats the value as elapsed seconds and keeps only whole days and hours. For 90000 it gives
    /// 1 day and 1 hour plus the ago suffix, and anything under one hour shows the fixed just-now
    /// text instead.
    /// </summary>
    private void CheckTime(Int64 _Ticks)
    {
        TimeSpan ts = TimeSpan.FromSeconds(_Ticks);
        int days = ts.Days;
        int hours = ts.Hours;
        int minute = ts.Minutes;

        string output = string.Empty;
        if (days > 0)
        {
            output += days + "天";
        }

        if (hours > 0)
        {
            output += hours + "小时";
        }

        if (days == 0 && hours == 0)
        {
            output = "刚刚";
        }
        else
        {
            output += "前";
        }

        AddTime.text = output;
    }

    public void Insert(RetBanInfoList.BanInfoMsg _data)
    {
        DATA = _data;
    }

    public void Clear()
    {
        DATA = null;
    }

    public void RemoveOnClick()
    {
        // DATA must have been inserted first; the card only sends the request and leaves the list
        // change to the data class.
        FriendPageBlacklistData.Ins.RequestRemoveFromBlacklist(DATA.ToId);
    }

    private void BeginRemoveFromBlacklist()
    {
    }
}
