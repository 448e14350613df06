/*
 * One cell in a crafting-requirement list. It shows an item's name and icon, and an owned/needed
 * count in red or green, and sets isReady when enough are owned. Show loads the icon and an effect
 * asynchronously and subscribes to the button and to VehiclePanel's static tip events. The effect
 * is hidden while a tips popup is open and shown again when it closes. Hide must be called to undo
 * these subscriptions and release the effect.
 */
using UnityEngine;
using UnityEngine.UI;

class MakerItemGrid : MonoBehaviour
{
    private Text itemName;
    private Text count;
    private Image icon;
    public ItemDef itemDef;
    public bool isReady;
    private Button itemBtn;

    private string effPath;
    private GameObject effect;

    void Awake ()
    {
        itemName = this.transform.FindChild("Name").GetComponent<Text>();
        count = this.transform.FindChild("Count").GetComponent<Text>();
        icon = this.transform.GetComponent<Image>();
        itemBtn = this.transform.GetComponent<Button>();
    }

    /// <summary>
    /// This overload is for an item the player does not own. It looks the item up by id in
    /// ItemConf.itemMap, shows 0/need in red and is never ready.
    /// </summary>
    public void Show(int itemId, int makerNeedCount) {
        itemDef = ItemConf.itemMap[(uint)itemId];
        count.text = "<color=#E64A4A>" + 0 + "/" + makerNeedCount + "</color>";
        this.isReady = false;
        Show();
    }

    public void Show(ItemModel itemModel, int makerNeedCount)
    {
        itemDef = itemModel.itemDef;
        // Example: 3 owned with 5 needed shows a red "3/5" and isReady is false; with 5 or more
        // owned the count is green and isReady is true.
        if (itemModel.count.Value >= makerNeedCount)
        {
            isReady = true;
            count.text = "<color=#16AC16>" + itemModel.count.Value + "/" + makerNeedCount + "</color>";
        }
        else {
            isReady = false;
            count.text = "<color=#E64A4A>" + itemModel.count.Value + "/" + makerNeedCount + "</color>";
        }

        Show();
    }

    void Show() {
        itemName.text = itemDef.name;
        var path = AssetPathUtil.GetUI("Items/" + itemDef.resId);
        ResourceManager.GetResource(path, OnGetMyIcon);

        effPath = AssetPathUtil.GetEffectPath("UI014");
        ResourceManager.GetResource(effPath, onGetEffect);

        itemBtn.onClick.AddListener(onShowTips);
        // These are static events, so until Hide unsubscribes, VehiclePanel keeps calling this
        // cell. Each Show adds another subscription.
        VehiclePanel.onHideItemTipsHandler += VehiclePanel_onHideItemTipsHandler;
        VehiclePanel.onShowItemTipsHandler += VehiclePanel_onShowItemTipsHandler;
    }

    void VehiclePanel_onShowItemTipsHandler(ItemDef itemDef)
    {
        if (effect != null)
        {
            effect.SetActive(false);
        }
    }

    /// <summary>
    /// The flag argument is ignored; the effect reappears whatever the reason the tips closed.
    /// </summary>
    void VehiclePanel_onHideItemTipsHandler(bool isHideByMakerSucess)
    {
        if (effect != null)
        {
            effect.SetActive(true);
        }
    }

    void onGetEffect(object obj) {
        // The effect is a new instance parented to this cell.
        effect = GameObject.Instantiate(obj as GameObject);
        effect.transform.parent = this.transform;
        effect.transform.localPosition = Vector3.zero + new Vector3(0, 0, -5753);
    }

    void onShowTips() {
        VehiclePanel.FireShowItemTipsHandler(itemDef);
    }

    void OnGetMyIcon(object obj)
    {
        var gameObj = (GameObject)obj;
        icon.sprite = gameObj.GetComponent<SpriteRenderer>().sprite;
        icon.SetNativeSize();
    }

    public void Hide() {
        VehiclePanel.onHideItemTipsHandler -= VehiclePanel_onHideItemTipsHandler;
        VehiclePanel.onShowItemTipsHandler -= VehiclePanel_onShowItemTipsHandler;
        // Releases the effect resource registered with the same path and callback that Show used.
        ResourceManager.Release(effPath, onGetEffect);
        itemBtn.onClick.RemoveListener(onShowTips);
    }
}
