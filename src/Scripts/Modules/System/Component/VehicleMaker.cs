/*
 * Drives the crafting and star-up dialog for one vehicle. VehiclePanel calls Show with the vehicle
 * and the owned item list. Show picks the recipe, fills the slot group sized to the recipe's item
 * count, and wires the buttons and the item-tips events. Pressing make sends an EquLevUp request.
 * A success code plays a two-stage effect and then calls Hide(true), while other codes pop a
 * message. Hide undoes the subscriptions made in Show and tells the panel, through
 * FireHideChildViewHandler, whether to refresh its data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VehicleMaker : MonoBehaviour 
{
    /// <summary>
    /// Each value equals a number of required items, so a recipe's item count can be cast straight
    /// to this enum to pick a slot group.
    /// </summary>
    private enum ItemMakerCountEnum
    {
        one=1,
        two=2,
        three=3,
        four=4,
    }

    /// <summary>
    /// The reply's result code is cast to this enum, so declaration order decides meaning: 0 is
    /// success and 5 is not enough money.
    /// </summary>
    enum MakerResult
    {
        sucess,//合成成功
        notEnoughItem,//材料不足
        maxHave,//已有最高级骑宠
        notEnoughLv,//等级不足
        duplicate,//此品阶的骑宠已经骑乘
        notEnoughMoney,//金币不足
    }

    /// <summary>
    /// These are four prefab groups holding one to four item slots, and Show leaves only the group
    /// matching the current recipe active.
    /// </summary>
    private GameObject one;
    private GameObject two;
    private GameObject three;
    private GameObject four;

    private List<MakerItemGrid> makerItemGridList1;
    private List<MakerItemGrid> makerItemGridList2;
    private List<MakerItemGrid> makerItemGridList3;
    private List<MakerItemGrid> makerItemGridList4;

    private Button makerBtn;
    private Text makerBtnTxt;
    private Text costTxt;
    private Image money;

    private VehicleMakerDef vehicleMakerDef;
    private VehicleDef vehicleDef;
    private ItemMakerCountEnum itemMakerCountEnum;
    /// <summary>
    /// Points at whichever of the four slot lists Show activated, and slots are filled in recipe
    /// order.
    /// </summary>
    private List<MakerItemGrid> currentMakerItemGridList;

    private readonly int maxGridCount1=1;
    private readonly int maxGridCount2 = 2;
    private readonly int maxGridCount3 = 3;
    private readonly int maxGridCount4 = 4;

    private Button closeBtn;
    private Avatar avatar;
    private List<ItemModel> itemModelMap;

    private VehicleModel vehicleModel;

    /// <summary>
    /// Looks up fixed child objects by path and builds the slot lists once, so Show can rely on all
    /// of these being set.
    /// </summary>
    void Awake()
    {
        one = transform.FindChild("One").gameObject;
        two = transform.FindChild("Two").gameObject;
        three = transform.FindChild("Three").gameObject;
        four = transform.FindChild("Four").gameObject;

        makerBtn = transform.FindChild("MakerBtn").GetComponent<Button>();
        makerBtnTxt = makerBtn.transform.FindChild("Text").GetComponent<Text>();
        costTxt = transform.FindChild("Cost/Text").GetComponent<Text>();
        money = transform.FindChild("Cost/Money").GetComponent<Image>();

        InitMakerItemGridList(maxGridCount1, ref makerItemGridList1, one.transform);
        InitMakerItemGridList(maxGridCount2, ref makerItemGridList2, two.transform);
        InitMakerItemGridList(maxGridCount3, ref makerItemGridList3, three.transform);
        InitMakerItemGridList(maxGridCount4, ref makerItemGridList4, four.transform);

        avatar = transform.FindChild("Avatar").gameObject.AddComponent<Avatar>();

        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
    }

    /// <summary>
    /// Adds a MakerItemGrid to the children named Item1 to ItemN under the parent and replaces the
    /// list passed by ref; for example, a count of 3 looks up Item1, Item2 and Item3.
    /// </summary>
    private void InitMakerItemGridList(int maxGridCount,ref List<MakerItemGrid> makerItemGridList, Transform itemParent)
    {
        makerItemGridList = new List<MakerItemGrid>();
        for (int i = 0; i < maxGridCount; i++)
        {
            GameObject item = itemParent.FindChild("Item" + (i + 1)).gameObject;
            MakerItemGrid makerItemGrid = item.AddComponent<MakerItemGrid>();
            makerItemGridList.Add(makerItemGrid);
        }
    }

    public void Show(VehicleModel vehicleModel, List<ItemModel> itemModelMap)
    {
        gameObject.SetActive(true);

        this.vehicleModel = vehicleModel;
        this.itemModelMap = itemModelMap;
        // For an owned vehicle, the recipe and preview are for the next level, so a vehicle owned
        // at level 3 shows the level-4 recipe and model. Otherwise the recipe for the current
        // level, which the panel sets to at least 1, crafts the vehicle itself.
        if (vehicleModel.isHave.Value)//已有
        {
            vehicleMakerDef = VehicleConfig.GetVehicleMakerDef(vehicleModel.id, vehicleModel.lv.Value + 1);
            vehicleDef = VehicleConfig.GetVehicleDef(vehicleModel.id, vehicleModel.lv.Value + 1); 
        }
        else//未有
        {
            vehicleMakerDef = VehicleConfig.GetVehicleMakerDef(vehicleModel.id, vehicleModel.lv.Value);
            vehicleDef = vehicleModel.vehicleDef;
        }
        // The number of required item kinds selects the slot group; for example, two entries in
        // needItemMap turn on group Two and use makerItemGridList2.
        itemMakerCountEnum = (ItemMakerCountEnum)vehicleMakerDef.needItemMap.Count;
        switch (itemMakerCountEnum)
        {
            case ItemMakerCountEnum.one:
                {
                    one.SetActive(true);
                    two.SetActive(false);
                    three.SetActive(false);
                    four.SetActive(false);
                    currentMakerItemGridList = makerItemGridList1;
                }
                break;
            case ItemMakerCountEnum.two:
                {
                    one.SetActive(false);
                    two.SetActive(true);
                    three.SetActive(false);
                    four.SetActive(false);
                    currentMakerItemGridList = makerItemGridList2;
                }
                break;
            case ItemMakerCountEnum.three:
                {
                    one.SetActive(false);
                    two.SetActive(false);
                    three.SetActive(true);
                    four.SetActive(false);
                    currentMakerItemGridList = makerItemGridList3;
                }
                break;
            case ItemMakerCountEnum.four:
                {
                    one.SetActive(false);
                    two.SetActive(false);
                    three.SetActive(false);
                    four.SetActive(true);
                    currentMakerItemGridList = makerItemGridList4;
                }
                break;
        }

        int index = 0;
        // Slots are filled in the dictionary's key order, one slot per required item. An item the
        // player does not own has no model, so its grid gets just the id.
        foreach (int itemId in vehicleMakerDef.needItemMap.Keys)
        {
            MakerItemGrid grid = currentMakerItemGridList[index];
            int needCount=vehicleMakerDef.needItemMap[itemId];
            ItemModel itemModel = GetItemModel(itemId);
            if (itemModel.id > 0)
            {
                grid.Show(itemModel, needCount);
            }
            else
            {
                grid.Show(itemId, needCount);
            }
            index++;
        }

        avatar.Show(vehicleDef);
        // The label reads craft for an unowned vehicle and star-up for an owned one.
        makerBtnTxt.text = (vehicleModel.isHave.Value== false) ? "合成" : "升星";
        costTxt.text = "x" + vehicleMakerDef.costMoney;

        // Hide removes these listeners and the tips subscription, pairing each Show with one Hide.
        closeBtn.onClick.AddListener(onClose);
        makerBtn.onClick.AddListener(onMake);

        VehiclePanel.onShowItemTipsHandler += VehiclePanel_onShowItemTipsHandler;

    }

    /// <summary>
    /// While item tips are open the avatar preview is hidden. The hide subscription is added only
    /// at this point, so closing the tips restores the avatar once.
    /// </summary>
    void VehiclePanel_onShowItemTipsHandler(ItemDef itemDef)
    {
 	    VehiclePanel.onHideItemTipsHandler += VehiclePanel_onHideItemTipsHandler;
        avatar.Hide();
    }

    /// <summary>
    /// Unsubscribes itself before restoring the avatar, so each opening of the tips pairs with one
    /// restore.
    /// </summary>
    void VehiclePanel_onHideItemTipsHandler(bool isHideByMakerSucess)
    {
        VehiclePanel.onHideItemTipsHandler -= VehiclePanel_onHideItemTipsHandler;
        avatar.Show();
    }

    /// <summary>
    /// Searches the owned items by id in order. When none matches it returns a blank model whose id
    /// is 0, which Show treats as not owned.
    /// </summary>
    private ItemModel GetItemModel(int itemid)
    {
        for (int i = 0; i < itemModelMap.Count; i++)
        {
            ItemModel itemModel=itemModelMap[i];
            if (itemModel.id == itemid)
            {
                return itemModel;
            }
        }
        return new ItemModel();
    }

    void onClose()
    {
        Hide();
    }

    /// <summary>
    /// The reply listener is added on each click and is dropped when a reply with a body arrives or
    /// when Hide runs. The request carries the recipe's id.
    /// </summary>
    void onMake()
    {
        HttpManager.AddCmdListener(usercmd.MsgType.EquLevUp, onVehicleLvUp);
        var msg = HttpManager.CreateWWWForm(usercmd.MsgType.EquLevUp);
        msg.AddField("id", vehicleMakerDef.id.ToString());
        HttpManager.Request(msg, EnumHTTPHead.Message);
    }

    void onVehicleLvUp(object evt)
    {
        HttpEvent httpEevt = evt as HttpEvent;
        // Replies without a body are ignored, and the listener stays registered.
        if (httpEevt.HasBody())
        {
            HttpManager.RemoveCmdListener(usercmd.MsgType.EquLevUp, onVehicleLvUp);

            var ret = httpEevt.GetData<usercmd.RetMsgEquLevUp>();
            // For example, Ret 4 maps to duplicate and shows the repeat-ride popup. Codes outside
            // 0 to 5 match no case and show nothing.
            MakerResult result = (MakerResult)ret.Ret;
            switch (result)
            {
                case MakerResult.sucess:
                    {
                        PlayMakerReadyEffect();
                    }break;
                case MakerResult.notEnoughItem:
                    {
                        PopManager.ShowSimpleItem("材料不足", POP_TYPE.COMMON);
                    }
                    break;
                case MakerResult.maxHave:
                    {
                        PopManager.ShowSimpleItem("已经满星", POP_TYPE.COMMON);
                    }
                    break;
                case MakerResult.notEnoughLv:
                    {
                        PopManager.ShowSimpleItem("等级不足", POP_TYPE.COMMON);
                    }
                    break;
                case MakerResult.duplicate:
                    {
                        PopManager.ShowSimpleItem("重复骑乘", POP_TYPE.COMMON);
                    }
                    break;
                case MakerResult.notEnoughMoney:
                    {
                        PopManager.ShowSimpleItem("小浆果不足", POP_TYPE.COMMON);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// This is the first stage of success: it loads and spawns the UI013 effect, then runs
    /// PlayMakerSucessEffect after 2 seconds. Hide clears that timer, so closing early cancels the
    /// second stage.
    /// </summary>
    void PlayMakerReadyEffect()
    {
        effPath1 = AssetPathUtil.GetEffectPath("UI013");
        ResourceManager.GetResource(effPath1, onGetEffect);

        SetTimeout.Start(PlayMakerSucessEffect, 2f);
    }
    string effPath1;
    /// <summary>
    /// Spawns the ready effect at a fixed world point, enlarged 1.5 times, and destroys it after 3
    /// seconds.
    /// </summary>
    void onGetEffect(object obj)
    {
        GameObject geff = GameObject.Instantiate((GameObject)obj) as GameObject;
        geff.transform.position = new Vector3(0, 0.25f, 0);
        geff.transform.localScale = Vector3.one * 1.5f;
        GameObject.Destroy(geff, 3f);
    }

    /// <summary>
    /// This is the second stage: it spawns the UI012 effect and closes the dialog with the success
    /// flag set, which makes the panel reload vehicles and money.
    /// </summary>
    void PlayMakerSucessEffect()
    {
        effPath2 = AssetPathUtil.GetEffectPath("UI012");
        ResourceManager.GetResource(effPath2, onGetSucessEffect);

        Hide(true);
    }
    string effPath2;
    /// <summary>
    /// The success effect instance is destroyed after 2 seconds.
    /// </summary>
    void onGetSucessEffect(object obj)
    {
        GameObject geff = GameObject.Instantiate((GameObject)obj) as GameObject;
        GameObject.Destroy(geff, 2f);
    }

    /// <summary>
    /// Removing a C# event handler or a UnityEvent listener that was never added does nothing, so
    /// these removals are harmless when Show's additions are absent. The flag is passed on to the
    /// panel, which refreshes only when it is true.
    /// </summary>
    public void Hide(bool isHideByMakerSucess=false)
    {
        gameObject.SetActive(false);
        SetTimeout.Clear(PlayMakerSucessEffect);
        VehiclePanel.onShowItemTipsHandler -= VehiclePanel_onShowItemTipsHandler;
        VehiclePanel.onHideItemTipsHandler -= VehiclePanel_onHideItemTipsHandler;
        HttpManager.RemoveCmdListener(usercmd.MsgType.EquLevUp, onVehicleLvUp);
        makerBtn.onClick.RemoveListener(onMake);
        closeBtn.onClick.RemoveListener(onClose);
        VehiclePanel.FireHideChildViewHandler(isHideByMakerSucess);
    }
}
