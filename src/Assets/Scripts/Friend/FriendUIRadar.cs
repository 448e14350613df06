/*
 * Runs the radar panel. While scanning, it asks FriendDataRadar for a nearby user every 4 seconds,
 * and a sweep image spins all the time. When Refresh delivers a player, scanning stops and the
 * player's icon, account and follow state are shown. Showing opens the radar on the data side, and
 * hiding closes it, stops scanning and hides the player card.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class FriendUIRadar : AppModule
{
    public Button BtnClose;
    public Text AcountID;
    public HeadIcon HeadIcon;
    public Button BtnFollow;
    public Text TxtFollow;
    public Image Scanner;
    public UIScale SCALER = new UIScale();
    RetUser CurrentPlayer;
    /// <summary>
    /// Seconds left before the next user request; MaxDelay is the interval the countdown is reset
    /// to.
    /// </summary>
    float CurrentDelay = 4.0f;
    float MaxDelay = 4.0f;
    bool Scan = false;

    private void LateUpdate()
    {
        SCALER.Update();
    }
    protected override void OnInit()
    {
        base.OnInit();
        RectTransform ROOT = transform.Find("Bg1").GetComponent<RectTransform>();
        SCALER.Online(ROOT, 0.8f, 1.0f);
        BtnClose = transform.Find("Bg1/BtnClose").GetComponent<Button>();
        BtnClose.onClick.AddListener(OnHide);
        BtnFollow = transform.Find("Bg1/Bg2/HeadIcon/BtnFollow").GetComponent<Button>();
        BtnFollow.onClick.AddListener(FollowOnClick);
        TxtFollow = transform.Find("Bg1/Bg2/HeadIcon/BtnFollow/Text").GetComponent<Text>();
        AcountID = transform.Find("Bg1/Bg2/HeadIcon/AcountID").GetComponent<Text>();
        HeadIcon = transform.Find("Bg1/Bg2/HeadIcon").gameObject.AddComponent<HeadIcon>();
        Scanner = transform.Find("Bg1/Bg2/View/Scanner").GetComponent<Image>();
        HeadIcon.gameObject.SetActive(false);
        SingletonBase<FriendDataRadar>.Ins.Setup(this);
    }

    protected override void OnDestroy()
    {
        SingletonBase<FriendDataRadar>.Ins.Clear();
        base.OnDestroy();
    }

    protected override void OnShow()
    {
        base.OnShow();
        SCALER.Open();
        SingletonBase<FriendDataRadar>.Ins.RequestOpenRadar();
    }

    protected override void OnHide()
    {
        base.OnHide();
        SingletonBase<FriendDataRadar>.Ins.RequestCloseRadar();
        SCALER.Close();
        Close();
    }

    void Update()
    {
        // The countdown uses unscaled time, so it keeps running when Time.timeScale is 0. The zero
        // delay that StopScan sets also halts it, because this condition needs a positive value.
        if(Scan && CurrentDelay > 0)
        {
            CurrentDelay -= Time.unscaledDeltaTime;
            if(CurrentDelay < 0 && Scan)
            {
                CurrentDelay = MaxDelay;
                SingletonBase<FriendDataRadar>.Ins.RequestGetUser();
            }
        }
        CheckScan();
    }

    void CheckScan()
    {
        // The sweep turns 90 degrees per second of scaled time, so a 0.5 second frame adds 45
        // degrees; it spins whether or not a scan is active.
        float v = 90 * Time.deltaTime;
        Scanner.transform.Rotate(0, 0, v);
    }

    public void Refresh(RetUser player)
    {
        CurrentPlayer = player;
        // A null player only clears CurrentPlayer, and the card on screen stays as it was.
        if(player!=null)
        {
            StopScan();
            HeadIcon.gameObject.SetActive(true);
            HeadIcon.ShowIcon(player.PassIcon, player.Icon, player.Id);
            AcountID.text = player.Account;
            RefreshScan(CurrentPlayer);
        }
    }

    void RefreshScan(RetUser data)
    {
        BtnFollow.interactable = !data.IsFriend;
        if (data.IsFriend)
        {
            TxtFollow.text = "已关注";
        }
        else
        {
            TxtFollow.text = "+关注";
        }
    }
    public void FollowOnClick()
    {
        SingletonBase<FriendDataRadar>.Ins.RequestFollow(CurrentPlayer);
    }

    public void FollowOver()
    {
        // Sets the followed state directly rather than reading the player's IsFriend again.
        BtnFollow.interactable = false;
        TxtFollow.text = "已关注";
    }

    void ContinueScan()
    {
        // Restarting resets the countdown to the full 4 seconds, so the first request comes 4
        // seconds after Open.
        Scan = true;
        CurrentDelay = MaxDelay;
    }

    void StopScan()
    {
        Scan = false;
        CurrentDelay = 0;
    }

    public void Open()
    {
        ContinueScan();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        StopScan();
        gameObject.SetActive(false);
        HeadIcon.gameObject.SetActive(false);
    }


}
