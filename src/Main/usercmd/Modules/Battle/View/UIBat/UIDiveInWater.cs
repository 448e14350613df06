/*
 * Drives the battle dive button. Pressing it asks the server to go underwater, and releasing it
 * asks to surface. The server's UnderWater reply is what changes the pet's state and, for the
 * local player's ball only, the ACTION flag and the air and water bars. Surfacing calls Over,
 * which starts a cooldown that Update advances each frame and shows through the Mask fill. Online
 * must run before presses do anything, since it attaches the pointer-down handler and the server
 * listener; Offline removes only the server listener.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;
using System;

public class UIDiveInWater
{
    public Image Icon;
    public Image Mask;
    public Button Btn;
    /// <summary>
    /// CurrentCD divided by MaxCD, from 0 at the start of cooldown to 1 when ready.
    /// </summary>
    public float Percent;
    /// <summary>
    /// Set only from the server reply for the local ball, never directly by a press.
    /// </summary>
    public bool ACTION;   //入水
    public bool COOLDOWN; //CD
    public float MaxCD = 1.5f;
    /// <summary>
    /// CurrentCD equal to MaxCD means the cooldown is finished.
    /// </summary>
    public float CurrentCD = 1.5f;
    public GameObject TROOT;

    public uint CurrentModel;

    public UIDiveInWater(GameObject _TRoot)
    {
        TROOT = _TRoot;
        Icon = TROOT.GetComponent<Image>();
        Mask = TROOT.transform.Find("Mask").GetComponent<Image>();
        Btn = TROOT.GetComponent<Button>();
        Hide();
    }

    public void Online()
    {

        // Starts with a full CD and COOLDOWN set, so the first Update clamps CurrentCD, clears
        // COOLDOWN and sets the mask fill to 0.
        COOLDOWN    = true;
        CurrentCD   = MaxCD;
        EventTriggerHandler.Get(TROOT).onPointerDown += OnDiveInWater;
        SocketManager.AddCmdListener <MsgS2CUnderWater >( MsgTypeCmd.UnderWater, OnDiveCallBack);
    }
    public void Offline()
    {
        SocketManager.RemoveCmdListener( MsgTypeCmd.UnderWater, OnDiveCallBack);
    }

    public void Show()
    {
        TROOT.SetActive(true);
    }

    public void Hide()
    {
        TROOT.SetActive(false);
    }

    /// <summary>
    /// Applies the new pet's DiveCD only when the animal actually changes.
    /// </summary>
    public void ChangeAnimal(uint animalid)
    {
        if (CurrentModel != animalid) 
        {
            PetDef def = PetConfig.GetDef(animalid);
            Reset(def.DiveCD);
            CurrentModel = animalid;
        }

    }

    public void Update()
    {
        // Example: with MaxCD 1.5 and CurrentCD 0 after Over, 0.75 seconds later Percent is 0.5
        // and the mask fill is 0.5. At 1.5, CurrentCD is clamped and COOLDOWN is cleared.
        if (CurrentCD <= MaxCD && COOLDOWN)
        {
            CurrentCD += Time.deltaTime;
            if (CurrentCD >= MaxCD)
            {
                CurrentCD = MaxCD;
                COOLDOWN = false;
            }

            Percent = CurrentCD / MaxCD;
            Mask.fillAmount = (1 - Percent);
        }
    }

    /// <summary>
    /// Called when the local pet surfaces. Resetting CurrentCD to 0 lets Update run the cooldown
    /// from empty.
    /// </summary>
    public void Over()
    {
        COOLDOWN = true;//入水CD开始
        CurrentCD = 0;
        ACTION = false;
    }

    /// <summary>
    /// Sends a surface request only while underwater, and only if no cooldown is running.
    /// </summary>
    public void Cancel()
    {
        if (ACTION)
        {
            OnDiveOutWater(null);
        }
    }

    /// <summary>
    /// Leaves the button ready with an empty mask, then hides it.
    /// </summary>
    public void Reset()
    {
        COOLDOWN = false;
        CurrentCD = MaxCD;
        Mask.fillAmount = 0;
        Hide();
    }

    /// <summary>
    /// Changes MaxCD and fills CurrentCD but leaves COOLDOWN and the mask as they are.
    /// </summary>
    public void Reset(float _maxCD)
    {
        MaxCD = _maxCD;
        CurrentCD = _maxCD;
    }

    public RectTransform rectTransform
    {
        get { return Icon.rectTransform; }
    }

    /******************PC 操作********************/
    void OnDiveInWaterPC()
    {
        OnDiveInWater(null);
    }

    /// <summary>
    /// The pointer-up handler is attached on every press, before the guards, so each release
    /// reaches OnDiveOutWater, which removes it again.
    /// </summary>
    void OnDiveInWater(UnityEngine.EventSystems.PointerEventData eventData)
    {
        //do down
        EventTriggerHandler.Get(TROOT).onPointerUp += OnDiveOutWater;
        // No request goes out while already underwater or during cooldown.
        if (ACTION)
            return;
        if (COOLDOWN)
            return;

        MsgUnderWater msg = new MsgUnderWater();
        msg.IsOn = true;
        SocketManager.Send<MsgUnderWater>(MsgTypeCmd.UnderWater, msg);
    }

    void OnDiveOutWaterPC()
    {
        OnDiveOutWater(null);
    }

    void OnDiveOutWater(UnityEngine.EventSystems.PointerEventData eventData)
    {
        EventTriggerHandler.Get(TROOT).onPointerUp -= OnDiveOutWater;
        // Surface requests are sent only while ACTION is set and no cooldown is running.
        if (!ACTION)
            return;
        if (COOLDOWN)
            return;

        MsgUnderWater msg = new MsgUnderWater();
        msg.IsOn = false;
        SocketManager.Send< MsgUnderWater >(MsgTypeCmd.UnderWater, msg);
    }

    public void OnDiveCallBack( object obj)
    {
        // Assumes the current stage is a BattleStage; any other stage makes this cast yield null.
        IBattleUI m_battleUI = (StageManager.CurrentStage as BattleStage).BattleUI;

        MsgS2CUnderWater msg = obj as MsgS2CUnderWater;
        ulong id = msg.Id;
        // The server reports a player id, which is mapped to the ball id used to find the pet.
        uint ballId = SingletonBase<BattleModel>.Instance.GetBallID(msg.Id);

        Pet pet = PetManager.GetPet(ballId);
        if (pet == null)
            return;
        if (msg.IsOn)
        {
            pet.Invisible();
            //载具下载具入水
            pet.InWater();
            //自己
            uint myBall = SingletonBase<BattleModel>.Instance.MyInfo.ballId;
            // Only the local player's ball updates this button and the bars; other pets change
            // visuals only.
            if (myBall.Equals(ballId))
            {
                ACTION = msg.IsOn;
                m_battleUI.AirBar.Show();
                m_battleUI.WaterBar.Hide();
            }
        }
        else
        {
            //是否在陆地区域
            pet.OutWater(pet.CurAreaType);
            //自己
            if (SingletonBase<BattleModel>.Instance.MyInfo.ballId.Equals(ballId))
            {
                // On the surface branch msg.IsOn is false, so ACTION is cleared and the cooldown
                // starts.
                ACTION = msg.IsOn;
                if (!ACTION)
                {
                    Over();//开始CD倒计时
                }
                m_battleUI.AirBar.Hide();
                m_battleUI.WaterBar.Show();
            }
        }
    }
}
