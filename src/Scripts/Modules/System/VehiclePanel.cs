/*
 * Hosts the vehicle screen and acts as a hub: static events let child views ask it to show the
 * avatar viewer, the maker dialog, the notice or item tips, and to report when a child closes.
 * OnShow subscribes to these events and to the EquList and DetailInfo replies, then requests both.
 * OnHide removes all of these and hides every child. The maker and shower views are loaded from
 * prefabs on first use. Each EquList reply rebuilds the item list and merges vehicles into models
 * that are kept across refreshes.
 */
using System.Collections.Generic;
using Gamelogic.Extensions;
using UnityEngine;
using UnityEngine.UI;

public class VehiclePanel : AppModule 
{
    /// <summary>
    /// These static events are shared by all instances. Each Fire method checks for subscribers, so
    /// firing when there are none does nothing.
    /// </summary>
    public delegate void ShowAvatarHandler(int id);
    public static event ShowAvatarHandler onShowAvatarHandler;
    public delegate void ShowMakerHandler(VehicleModel vehicleModel);
    public static event ShowMakerHandler onShowMakerHandler;
    public delegate void ShowNoticeHandler();
    public static event ShowNoticeHandler onShowNoticeHandler;
    public delegate void ShowItemTipsHandler(ItemDef itemDef);
    public static event ShowItemTipsHandler onShowItemTipsHandler;
    public delegate void HideChildViewHandler(bool isHideByMakerSucess);
    public static event HideChildViewHandler onHideChildViewHandler;
    /// <summary>
    /// Uses the HideChildViewHandler signature, and VehicleMaker subscribes to it while item tips
    /// are open.
    /// </summary>
    public static event HideChildViewHandler onHideItemTipsHandler;

    private Vehicle vehicle;
    private VehicleShower vehicleShower;
    private VehicleMaker vehicleMaker;
    private Notice notice;
    private ItemTips itemTips;

    private Button closeBtn;

    private List<VehicleModel> vehicleModelMap;
    private List<ItemModel> itemModelMap;
    private bool isInitVehicle;
    /// <summary>
    /// Holds the vehicle waiting for the maker prefab to load; a non-null value means a load is in
    /// progress.
    /// </summary>
    private VehicleModel vehicleModelForMaker;
    /// <summary>
    /// Plays the same role for the shower: a value above 0 means a load is pending for that id.
    /// </summary>
    private int vehicleShowerId;
    private string vehicleShowerUrl = string.Empty;
    private string vehicleMakerUrl = string.Empty;

    private readonly int startVehicleLv = 1;

    public static void FireShowAvatarHandler(int id)
    {
        if (onShowAvatarHandler != null)
        {
            onShowAvatarHandler(id);
        }
    }

    public static void FireShowMakerHandler(VehicleModel vehicleModel)
    {
        if (onShowMakerHandler != null)
        {
            onShowMakerHandler(vehicleModel);
        }
    }

    public static void FireShowNoticeHandler()
    {
        if (onShowNoticeHandler != null)
        {
            onShowNoticeHandler();
        }
    }

    public static void FireShowItemTipsHandler(ItemDef itemDef)
    {
        if (onShowItemTipsHandler != null)
        {
            onShowItemTipsHandler(itemDef);
        }
    }

    public static void FireHideChildViewHandler(bool isHideByMakerSucess=false)
    {
        if (onHideChildViewHandler != null)
        {
            onHideChildViewHandler(isHideByMakerSucess);
        }
    }

    /// <summary>
    /// Always passes false as the flag.
    /// </summary>
    public static void FireHideItemTipsHandler()
    {
        if (onHideItemTipsHandler != null)
        {
            onHideItemTipsHandler(false);
        }
    }

    /// <summary>
    /// 初始化模块
    /// </summary>
    protected override void OnInit()
    {
        base.OnInit();
        vehicleModelMap = new List<VehicleModel>();
        itemModelMap = new List<ItemModel>();
        vehicle = transform.FindChild("Vehicle").gameObject.AddComponent<Vehicle>();
        notice = transform.FindChild("Notice").gameObject.AddComponent<Notice>();
        itemTips = transform.FindChild("ItemTips").gameObject.AddComponent<ItemTips>();
        closeBtn = transform.FindChild("Close").GetComponent<Button>();
        // Starts false so that the first EquList reply after a show hands the model list to the
        // vehicle view.
        isInitVehicle = false;
    }
    /// <summary>
    /// 模块开启事件，所有界面控件和事件监听代码统一放这里
    /// </summary>
    protected override void OnShow()
    {
        base.OnShow();

        vehicle.Show();
        notice.Hide();
        itemTips.Hide();

        closeBtn.onClick.AddListener(onClose);
        onShowAvatarHandler += VehiclePanel_onShowAvatarHandler;
        onShowMakerHandler += VehiclePanel_onShowMakerHandler;
        onShowNoticeHandler += VehiclePanel_onShowNoticeHandler;
        onShowItemTipsHandler += VehiclePanel_onShowItemTipsHandler;
        onHideChildViewHandler += VehiclePanel_onHideChildViewHandler;
        // Both listeners are in place before the requests below are sent, so the replies are
        // handled.
        HttpManager.AddCmdListener(usercmd.MsgType.DetailInfo, OnUpdateMoney);
        HttpManager.AddCmdListener(usercmd.MsgType.EquList, onGetVehicleAndItemList);
        UpdateVehicleList();
        UpdateDetailInfo();
    }
    void UpdateDetailInfo()
    {
        var msg = HttpManager.CreateWWWForm(usercmd.MsgType.DetailInfo);
        msg.AddField("u", LoginManager.playerId.ToString());
        HttpManager.Request(msg, EnumHTTPHead.Message);
    }

    void OnUpdateMoney(BaseEvent evt)
    {
        HttpEvent e = evt as HttpEvent;
        if (e.HasBody())
        {
            var de = e.GetData<usercmd.RetDetailInfo>();
            // Copies the player's currencies from the detail reply into LoginManager's shared
            // values.
            LoginManager.jiangguo.Value = de.JiangGuo;
            LoginManager.mushRoom.Value = de.MushRoom;
            LoginManager.speeker.Value = de.Speaker;
        }
    }

    void VehiclePanel_onShowItemTipsHandler(ItemDef itemDef)
    {
        itemTips.Show(itemDef);
    }

    void VehiclePanel_onHideChildViewHandler(bool isHideByMakerSucess)
    {
        // Only a close after a successful make triggers a reload of vehicles and currencies.
        if (isHideByMakerSucess)
        {
            UpdateVehicleList();
            UpdateDetailInfo();
        }
    }

    private void UpdateVehicleList()
    {
        var msg = HttpManager.CreateWWWForm(usercmd.MsgType.EquList);
        HttpManager.Request(msg, EnumHTTPHead.Message);
    }
    
    void onGetVehicleAndItemList(BaseEvent evt)
    {
        HttpEvent e = evt as HttpEvent;
        if (e != null)
        {
            if (e.HasBody())
            {
                // The item list is rebuilt from scratch on each reply. Entries whose base id is
                // not in ItemConf are skipped and logged.
                itemModelMap.Clear();
                var data = e.GetData<usercmd.RetMsgEquList>();
                for (int i = 0; i < data.Reslist.Count; i++)
                {
                    var msgRes = data.Reslist[i];
                    if (ItemConf.itemMap.ContainsKey(msgRes.Baseid))
                    {
                        ItemModel itemModel = new ItemModel();
                        itemModelMap.Add(itemModel);
                        itemModel.id = (int)msgRes.Baseid;
                        itemModel.count = new ObservedValue<int>((int)msgRes.Num);
                        itemModel.itemDef = ItemConf.itemMap[msgRes.Baseid];
                    }
                    else
                    {
                        Debug.Log("找不到道具 " + msgRes.Baseid);
                    }
                }
                // Sorting by base id fixes the order in which new vehicle models are appended.
                data.Equlist.Sort((x, y) => {
                    return x.Baseid.CompareTo(y.Baseid);
                });
                for (int i = 0; i < data.Equlist.Count; i++)
                {
                    var msgEqu = data.Equlist[i];
                    bool isNewModel;
                    VehicleModel vehicleModel = GetVehicleModel((int)msgEqu.Baseid, out isNewModel);
                    // New ids get fresh observed values. Existing models keep their ObservedValue
                    // objects and only change Value, so anything bound to them sees the update.
                    // Level 0 means not owned and is shown as level 1; for example, Level 0 gives
                    // isHave false and lv 1.
                    if (isNewModel)
                    {
                        vehicleModel.id = (int)msgEqu.Baseid;
                        vehicleModel.isHave = new ObservedValue<bool>(msgEqu.Level != 0);
                        vehicleModel.isUsing = new ObservedValue<bool>(msgEqu.State != 0);
                        vehicleModel.progress = new ObservedValue<float>((float)msgEqu.Process);
                        vehicleModel.lv = new ObservedValue<int>( (int)((msgEqu.Level <= 0)?1:msgEqu.Level) );
                        vehicleModel.vehicleDef = VehicleConfig.GetVehicleDef(vehicleModel.id, vehicleModel.lv.Value);
                        vehicleModelMap.Add(vehicleModel);
                    }
                    else
                    {
                        vehicleModel.isHave.Value = (msgEqu.Level != 0);
                        vehicleModel.isUsing.Value = (msgEqu.State != 0);
                        vehicleModel.progress.Value = (float)msgEqu.Process;
                        int lv = (int)((msgEqu.Level <= 0) ? 1 : msgEqu.Level);
                        // The def is set before lv.Value, so a listener reacting to the level
                        // change already sees the matching def.
                        vehicleModel.vehicleDef =VehicleConfig.GetVehicleDef(vehicleModel.id, lv);
                        vehicleModel.lv.Value = lv;
                    }
                }
            }
        }
        // Runs even when the reply has no body. Only the first reply after a show passes the list
        // to the vehicle view; later replies update the same model objects.
        if (isInitVehicle == false)
        {
            isInitVehicle = true;
            vehicle.Show(vehicleModelMap);
        }
    }

    /// <summary>
    /// Returns the stored model with this id, or else an unstored new one with isNewModel set to
    /// true for the caller to fill in and add.
    /// </summary>
    private VehicleModel GetVehicleModel(int id,out bool isNewModel)
    {
        for (int i = 0; i < vehicleModelMap.Count; i++)
        {
            VehicleModel vehicleModel = vehicleModelMap[i];
            if (vehicleModel.id == id)
            {
                isNewModel = false;
                return vehicleModel;
            }
        }
        isNewModel = true;
        return new VehicleModel();
    }

    void VehiclePanel_onShowNoticeHandler()
    {
        notice.Show();
    }

    void VehiclePanel_onShowMakerHandler(VehicleModel vehicleModel)
    {
        // Once the maker exists it is shown directly. Otherwise the first request starts a prefab
        // load, and later requests are dropped until that load finishes.
        if (vehicleMaker != null)
        {
            vehicleMaker.Show(vehicleModel, itemModelMap);
        }
        else
        {
            if (vehicleModelForMaker == null)
            {
                vehicleModelForMaker = vehicleModel;
                vehicleMakerUrl = AssetPathUtil.GetUI("VehicleMaker");
                ResourceManager.GetResource(vehicleMakerUrl, OnGetVehicleMaker);
            }
        }
    }

    void OnGetVehicleMaker(object content)
    {   
		// Parents the instance under the panel and resets its scale and position, then shows the
		// pending vehicle and clears the pending slot.
		GameObject obj = (GameObject)GameObject.Instantiate((GameObject)content);
        obj.transform.parent = this.transform;
        RectTransform rectTran = obj.GetComponent<RectTransform>();
        rectTran.localScale = Vector3.one;
        (obj.transform as RectTransform).anchoredPosition = Vector2.zero;
        vehicleMaker= obj.AddComponent<VehicleMaker>();
        vehicleMaker.Show(vehicleModelForMaker, itemModelMap);
        vehicleModelForMaker = null;
        // Moves item tips to the end of the sibling list so they draw above the newly added view.
        itemTips.transform.SetSiblingIndex(999);
    }

    void VehiclePanel_onShowAvatarHandler(int id)
    {
        if (vehicleShower != null)
        {
            vehicleShower.Show(id);
        }
        else
        {
            // As with the maker, only the first id is kept while the shower prefab loads.
            if (vehicleShowerId <= 0)
            {
                vehicleShowerId = id;
                vehicleShowerUrl = AssetPathUtil.GetUI("VehicleShower");
                ResourceManager.GetResource(vehicleShowerUrl, OnGetVehicleShower);   
            }  
        }
    }

    void OnGetVehicleShower(object content)
    {
		GameObject obj = (GameObject)GameObject.Instantiate((GameObject)content);
        obj.transform.parent = this.transform;
        RectTransform rectTran = obj.GetComponent<RectTransform>();
        rectTran.localScale = Vector3.one;
        (obj.transform as RectTransform).anchoredPosition = Vector2.zero;
         vehicleShower= obj.AddComponent<VehicleShower>();
        vehicleShower.Show(vehicleShowerId);
        vehicleShowerId = 0;
        itemTips.transform.SetSiblingIndex(999);
    }
    void onClose()
    {
        Destroy();
    }
    protected override void OnHide()
    {
        base.OnHide();
        HttpManager.RemoveCmdListener(usercmd.MsgType.DetailInfo, OnUpdateMoney);
        onShowAvatarHandler -= VehiclePanel_onShowAvatarHandler;
        onShowMakerHandler -= VehiclePanel_onShowMakerHandler;
        onShowNoticeHandler -= VehiclePanel_onShowNoticeHandler;
        onShowItemTipsHandler -= VehiclePanel_onShowItemTipsHandler;
        onHideChildViewHandler -= VehiclePanel_onHideChildViewHandler;
        AvatarLoader.ClearCache();
        // Reset so the next show hands the model list to the vehicle view again.
        isInitVehicle = false;
        vehicle.Hide();
        if (vehicleShower !=null)
        {
            vehicleShower.Hide();
        }
        if (vehicleMaker !=null )
        {
            vehicleMaker.Hide();
        }
        // The pending load state is cleared so the next show can start a new load. The release
        // calls pass the same callbacks that were used to request the prefabs.
        vehicleModelForMaker = null;
        vehicleShowerId = 0;
        ResourceManager.Release(vehicleMakerUrl, OnGetVehicleMaker);
        ResourceManager.Release(vehicleShowerUrl, OnGetVehicleShower);
        notice.Hide();
        itemTips.Hide();
        closeBtn.onClick.RemoveListener(onClose);
        HttpManager.RemoveCmdListener(usercmd.MsgType.EquList, onGetVehicleAndItemList);
    }

    protected override void OnDestroy()
    {
        // Runs the full OnHide cleanup before the base teardown.
        OnHide();
        base.OnDestroy();
    }
}
