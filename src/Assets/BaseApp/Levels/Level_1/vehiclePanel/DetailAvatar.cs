/*
 * Extends the star-and-avatar view into a detail card for one VehicleModel, with a name, a
 * collection progress bar, a use button and a maker button. Show binds the card to a model and
 * moves the model's change subscriptions from the previous model to the new one; each change event
 * then redraws one part of the card. The use button sends an EquOnOff request and onSyncUseOrUnUse
 * applies the reply, updating the using flag across the shared model list. Hide(bool) removes the
 * subscriptions and forgets the model, so a later Show rebinds from scratch.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using usercmd;

internal class DetailAvatar : Avatar
{
	/// <summary>
	/// Ret codes from the EquOnOff reply; any other code reaches the default branch and shows
	/// nothing.
	/// </summary>
	private enum VehicleUseSyncSate
	{
		sucess = 0,
		doNotHave = 3,
		alreadyUsing = 4
	}

	private Button makerBtn;
    private Text makerTxt;
    private VehicleModel currentVehicleModel;
    private Text vName;
    private Text childName;
    private RectTransform progressBar;
    private Text progressTxt;
    private Button useBtn;
    private Text useBtnTxt;
    /// <summary>
    /// Pixel width of the bar at 100%; the height is fixed at 19 in Progress_OnValueChange.
    /// </summary>
    private readonly int maxProgressWidth = 219;
    private bool isUsing;
    private float progress;
	private Button avatarBtn;
	private Button avatarBtn2;
	private List<VehicleModel> vehicleModelMap;

    /// <summary>
    /// When true, binding also wires the buttons and level changes render after a 0.1 s delay;
    /// Vehicle passes true only during its Show(list).
    /// </summary>
    private bool isInit = true;

    public override void Awake()
    {
        base.Awake();
        makerBtn = transform.FindChild("MakerBtn").GetComponent<Button>();
        makerTxt = transform.FindChild("MakerBtn/Text").GetComponent<Text>();
        vName = transform.FindChild("Detail").GetComponent<Text>();
        childName = transform.FindChild("Detail/Name").GetComponent<Text>();

        progressTxt = transform.FindChild("Detail/ProgressTxt").GetComponent<Text>();
        progressBar = transform.FindChild("Detail/ProgressBar").GetComponent<RectTransform>();

        useBtn = transform.FindChild("Detail/UseBtn").GetComponent<Button>();
        useBtnTxt = useBtn.GetComponentInChildren<Text>();

		avatarBtn = transform.FindChild ("ShowerBtn").GetComponent<Button> ();
		avatarBtn2 = transform.GetComponent<Button> ();
	

		Transform mTransform = transform.FindChild("mushroom");
		Transform cTransform = transform.FindChild("cherry");
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Does not deactivate the GameObject. It drops the button and HTTP listeners, cancels a
    /// pending delayed render and clears the model, so the next Show with any model counts as a
    /// change and resubscribes.
    /// </summary>
    public void Hide(bool isRemoveEvt)
    {
        RemoveEvtListener();
        SetTimeout.Clear(DelayShowAvatar);
        currentVehicleModel = null;
    }

    /// <summary>
    /// Only a different model triggers resubscription and a level refresh (stars and avatar
    /// reload); progress, ownership and using state are redrawn on every call.
    /// </summary>
    public void Show(VehicleModel vehicleModel, List<VehicleModel> vehicleModelMap, bool isInit)
    {
        this.vehicleModelMap = vehicleModelMap;
        this.isInit = isInit;
        if (vehicleModel != currentVehicleModel)
        {
            if (currentVehicleModel!=null)
            {
                currentVehicleModel.progress.OnValueChange -= Progress_OnValueChange;
                currentVehicleModel.isHave.OnValueChange -= IsHave_OnValueChange;
                currentVehicleModel.isUsing.OnValueChange -= IsUsing_OnValueChange;
                currentVehicleModel.lv.OnValueChange -= Lv_OnValueChange;
            }
            this.currentVehicleModel = vehicleModel;
            AddEvtListener(isInit);
            Lv_OnValueChange();
        }
        Progress_OnValueChange();
        IsHave_OnValueChange();
        IsUsing_OnValueChange();
    }

    private void AddEvtListener(bool isInit)
    {
        // Buttons are wired only on an init pass so that rebinding during scrolling does not stack
        // duplicate onClick listeners; RemoveEvtListener is the matching removal.
        if (isInit)
        {
            makerBtn.onClick.AddListener(onShowMakerView);
            useBtn.onClick.AddListener(onUseOrUnUse);
            avatarBtn.onClick.AddListener(onShowAvatar);
            avatarBtn2.onClick.AddListener(onShowAvatar);
		}

		if (currentVehicleModel != null)
        {
            currentVehicleModel.progress.OnValueChange += Progress_OnValueChange;
            currentVehicleModel.isHave.OnValueChange += IsHave_OnValueChange;
            currentVehicleModel.isUsing.OnValueChange += IsUsing_OnValueChange;
            currentVehicleModel.lv.OnValueChange += Lv_OnValueChange;
        }
    }

    public void RemoveEvtListener()
    {
        HttpManager.RemoveCmdListener(MsgType.EquOnOff, onSyncUseOrUnUse);
        useBtn.onClick.RemoveListener(onUseOrUnUse);
		avatarBtn.onClick.RemoveListener(onShowAvatar);
		avatarBtn2.onClick.RemoveListener(onShowAvatar);
		makerBtn.onClick.RemoveListener(onShowMakerView);
        if (currentVehicleModel != null)
        {
            currentVehicleModel.progress.OnValueChange -= Progress_OnValueChange;
            currentVehicleModel.isHave.OnValueChange -= IsHave_OnValueChange;
            currentVehicleModel.isUsing.OnValueChange -= IsUsing_OnValueChange;
            currentVehicleModel.lv.OnValueChange -= Lv_OnValueChange;
        }
	}

    private void onUseOrUnUse()
    {
        // The reply listener is added on each click and removes itself in onSyncUseOrUnUse.
        HttpManager.AddCmdListener(MsgType.EquOnOff, onSyncUseOrUnUse);
        WWWForm from = HttpManager.CreateWWWForm(MsgType.EquOnOff);
		from.AddField("id", currentVehicleModel.id);
        // Sends the current state rather than the wanted one: "1" means the vehicle is in use now,
        // and the success branch toggles it.
        from.AddField("flag", currentVehicleModel.isUsing.Value ? "1" : "0");
        HttpManager.Request(from, EnumHTTPHead.Message);
    }

    private void onShowAvatar()
    {
        VehiclePanel.FireShowAvatarHandler(currentVehicleModel.id);
    }

    private void onShowMakerView()
    {
        // At or above maxLv a message pops up instead of opening the maker view.
        if (currentVehicleModel.lv.Value >= currentVehicleModel.vehicleDef.maxLv)
        {
			PopManager.ShowSimpleItem("已经满星");
        }
        else
		VehiclePanel.FireShowMakerHandler(currentVehicleModel);
    }

    /// <summary>
    /// Resets the flag on every model in the shared list through SetSilently rather than Value, so
    /// that after a successful ride only the current vehicle stays marked as used.
    /// </summary>
    private void ClearUsingState()
    {
        for (var i = 0; i < vehicleModelMap.Count; i++)
        {
            VehicleModel vehicleModel = vehicleModelMap[i];
            vehicleModel.isUsing.SetSilently(false);
        }
    }

    private void onSyncUseOrUnUse(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.EquOnOff, onSyncUseOrUnUse);
        HttpEvent eventData = evt as HttpEvent;
        // A reply without a body is ignored, and since the listener is already removed, another
        // click is needed to retry.
        if (eventData.HasBody())
        {
            RetMsgEquOnOff retData = eventData.GetData<RetMsgEquOnOff>();
            VehicleUseSyncSate ret =  (VehicleUseSyncSate)retData.Ret;
            switch (ret)
            { 
                case VehicleUseSyncSate.sucess:
                    // Success flips the local state. When it was off, all other models are cleared
                    // first and this one is set; when it was on, only this one is cleared.
                    if (!currentVehicleModel.isUsing.Value)
                    {
                        ClearUsingState();
                        currentVehicleModel.isUsing.Value = true;
                        isUsing = currentVehicleModel.isUsing.Value;
                        PopManager.ShowSimpleItem("骑乘成功");
                        
                    }
                    else
                    {
                        currentVehicleModel.isUsing.Value = false;
                        isUsing = currentVehicleModel.isUsing.Value;
                        PopManager.ShowSimpleItem("解除成功");
                    }
                    break;
                case VehicleUseSyncSate.doNotHave:
                    PopManager.ShowSimpleItem("还没有拥有该载具");
                    break;
                case VehicleUseSyncSate.alreadyUsing:
					PopManager.ShowSimpleItem("已经骑乘该载具");
					break;
                default:
                    break;
            }
        }
    }

    public void Lv_OnValueChange()
    {
        vName.text = currentVehicleModel.vehicleDef.name;
        childName.text = currentVehicleModel.vehicleDef.childName;
        // On the init pass the star and avatar render waits 0.1 s through SetTimeout; Hide(bool)
        // cancels it, and DelayShowAvatar reads currentVehicleModel only when it fires.
        if (isInit)
        {
            SetTimeout.Start(DelayShowAvatar, 0.1f);
        }
        else
        {
            Show(currentVehicleModel.vehicleDef);
        }
    }

    public void DelayShowAvatar()
    {
        Show(currentVehicleModel.vehicleDef);
    }

    public void IsUsing_OnValueChange()
    {
        isUsing = currentVehicleModel.isUsing.Value;
        if (isUsing)
        {
            useBtnTxt.text = "解除";
        }
        else
        {
            useBtnTxt.text = "驾乘";
        }
    }

    public void IsHave_OnValueChange()
    {
        // The use button shows only for an owned vehicle, and the maker button label changes with
        // ownership.
        if (currentVehicleModel.isHave.Value)
        {
            useBtn.gameObject.SetActive(true);
            makerTxt.text = "升星";
        }
        else
        {
            useBtn.gameObject.SetActive(false);
            makerTxt.text = "合成";
        }
    }

    /// <summary>
    /// progress is a percentage. Example: 40 gives 219 * 40 * 0.01 = 87.6 pixels wide.
    /// </summary>
    public void Progress_OnValueChange()
    {
        progress = currentVehicleModel.progress.Value;
        progressTxt.text = "收集进度：" + progress + "%";
        progressBar.sizeDelta = new Vector2(maxProgressWidth * progress * 0.01f, 19);
    }
}
