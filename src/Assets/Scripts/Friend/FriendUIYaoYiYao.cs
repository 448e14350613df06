/*
 * Drives the shake-to-find panel. Each frame while active, it reads the accelerometer, and after
 * two strong readings it starts a cooldown, an icon wobble and an expanding ring. When the wobble
 * dies out, it asks FriendDataYaoYiYao for a player, and Refresh shows that player on the card.
 * Follow clicks on the card come back through Follow, and FollowOver redraws the card.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class FriendUIYaoYiYao : AppModule
{

    public Button BtnClose;
    public Image Icon;
    public Image Circle;
    public FriendCardYaoYiYao PlayerInfo;
    public UIScale SCALER = new UIScale();

    bool SHAKE = false;
    /// <summary>
    /// Count of strong readings toward MaxACC; low readings do not reset it.
    /// </summary>
    int ACC = 0;
    RetUser DATA;
    float ActionTime;
    float AngleV;
    float ShakeAngle = 0;
    /// <summary>
    /// Cooldown in seconds after a detected shake, during which the accelerometer is not read.
    /// </summary>
    float Delay = 0;
    bool Waving = false;
    FriendCardYaoYiYao CardOnChoose;
    List<Vector3> TOTALSHAKE = new List<Vector3>();
    Vector3 CurrentACC = Vector3.zero;
    /// <summary>
    /// Acceleration magnitude, in Unity's g units, that counts as a strong reading.
    /// </summary>
    float EfftiveAcc = 2.0f;
    int MaxACC = 2;
    float CurrentSize = 1.0f;
    float MaxSize = 10.0f;
    /// <summary>
    /// Holds the ring's original size, captured in OnInit, which CurrentSize multiplies.
    /// </summary>
    Vector2 Scale = Vector3.one;

    private void LateUpdate()
    {
        SCALER.Update();
    }

    protected override void OnInit()
    {
        RectTransform ROOT = transform.Find("Bg1").GetComponent<RectTransform>();
        SCALER.Online(ROOT, 0.8f, 1.0f);
        Icon = transform.Find("Bg1/Bg2/View/Icon").GetComponent<Image>();
        Circle = transform.Find("Bg1/Bg2/View/Circle").GetComponent<Image>();
        Scale = Circle.rectTransform.sizeDelta;
        BtnClose = transform.Find("Bg1/BtnClose").GetComponent<Button>();
        BtnClose.onClick.AddListener(OnHide);
        PlayerInfo = transform.Find("Bg1/Bg2/View/Card").gameObject.AddComponent<FriendCardYaoYiYao>();
        PlayerInfo.Online();
        PlayerInfo.MANAGERUI = this;
        SingletonBase<FriendDataYaoYiYao>.Ins.Setup(this);
        base.OnInit();
    }

    protected override void OnShow()
    {
        Open();
    }

    protected override void OnHide()
    {
        Close();
    }

    void Update()
    {
        if(SHAKE)
        {
            CheckAcc();
            CheckPlayerInfo();
            CheckWave();
            Shaking();
        }
    }

    void CheckAcc()
    {
        if(Delay <= 0)
        {
            CurrentACC = Input.acceleration;
            if(CurrentACC.magnitude > EfftiveAcc)
            {
                ACC++;
                // With MaxACC at 2, the second reading above 2.0 triggers the shake, resets the
                // count and blocks detection for 2 seconds.
                if(ACC >= MaxACC)
                {
                    ACC = 0;
                    Delay = 2.0f;
                    ShakeAngle = 30.0f;
                    ContinueWave();
                }
            }
        }
        else
        {
            Delay -= Time.unscaledDeltaTime;
        }
    }

    void Shaking()
    {
        if(ShakeAngle > 0)
        {
            // The angle drops by 20 per second of unscaled time, so a 30 degree wobble dies out
            // after 1.5 seconds while it swings as a sine of the accumulated time.
            float du = Time.unscaledDeltaTime * 20.0f;
            ActionTime += du;
            float x = ShakeAngle * Mathf.Sin(ActionTime);
            ShakeAngle -= du;
            Icon.transform.rotation = Quaternion.Euler(0, 0, x);
            if(ShakeAngle <= 0.001f)
            {
                ShakeAngle = 0;
                // The shake request is sent only after the wobble has finished.
                SingletonBase<FriendDataYaoYiYao>.Ins.RequestShake();
            }
        }
    }

    void CheckPlayerInfo()
    {
        if(ACC > 0)
        {
            PlayerInfo.Close();
        }
    }

    void CheckWave()
    {
        if(Waving)
        {
            // Each frame covers 1% of the remaining gap, so from 1 to 10 the gap shrinks as 9 ×
            // 0.99^n and reaches 0.001 after roughly 900 frames. The growth speed therefore
            // depends on the frame rate.
            CurrentSize = Mathf.Lerp(CurrentSize, MaxSize, 0.01f);
            float dis = Mathf.Abs(MaxSize - CurrentSize);
            if(dis <= 0.001f)
            {
                StopWave();
            }
            Circle.rectTransform.sizeDelta = CurrentSize*Scale;
        }
    }

    public void Refresh()
    {
        if(SingletonBase<FriendDataYaoYiYao>.Ins.PLAYER != null)
        {
            PlayerInfo.Open(SingletonBase<FriendDataYaoYiYao>.Ins.PLAYER);
        }
    }

    void ContinueWave()
    {
        Waving = true;
        CurrentSize = 1.0f;
    }

    void StopWave()
    {
        Waving = false;
        CurrentSize = MaxSize;
    }

    public void Open()
    {
        SHAKE = true;
        PlayerInfo.Close();
        SingletonBase<FriendDataYaoYiYao>.Ins.RequestOpenYaoYiYao();
        SCALER.Open();
        gameObject.SetActive(true);
    }
    public void Close()
    {
        SingletonBase<FriendDataYaoYiYao>.Ins.RequestCloseYaoYiYao();
        SCALER.Close();
        gameObject.SetActive(false);
    }

    public void Follow(FriendCardYaoYiYao target)
    {
        SingletonBase<FriendDataYaoYiYao>.Ins.RequestFollow(target.DATA);
    }

    public void FollowOver()
    {
        // Reopening the card runs its status check again with CurrentPlayer, so the follow button
        // shows the new state.
        PlayerInfo.Open(SingletonBase<FriendDataYaoYiYao>.Ins.CurrentPlayer);
    }
}
