/*
 * A popup that shows an item's name, description and how it is obtained. Awake caches the child
 * widgets, so it must run before Show. Show activates the popup, binds the close button and loads
 * the icon asynchronously. Hide deactivates it, unbinds the button and tells VehiclePanel the tips
 * were hidden.
 */
using UnityEngine;
using UnityEngine.UI;

class ItemTips : MonoBehaviour
{
    private Button clostBtn;
    private Image icon;
    private Text iName;
    private Text desc;
    private Text getWayDesc;

    private ItemDef itemDef;

    void Awake()
    {
        clostBtn = this.transform.FindChild("ClickableBg").GetComponent<Button>();
        icon = this.transform.FindChild("Icon").GetComponent<Image>();
        iName = this.transform.FindChild("Name").GetComponent<Text>();
        desc = this.transform.FindChild("Desc").GetComponent<Text>();
        getWayDesc = this.transform.FindChild("GetWayTips").GetComponent<Text>();
    }

    public void Show(ItemDef itemDef)
    {
        this.gameObject.SetActive(true);
        this.itemDef = itemDef;
        // The listener is added on each Show and removed in Hide. Show and Hide therefore need to
        // be paired, or one click would run onClose more than once.
        clostBtn.onClick.AddListener(onClose);
        iName.text = itemDef.name;
        desc.text = itemDef.desc;
        // The source name gets the suffix "获得" appended.
        getWayDesc.text = itemDef.getWayName + "获得";

        var path = AssetPathUtil.GetUI("Items/" + itemDef.resId);
        ResourceManager.GetResource(path, OnGetMyIcon);
    }

    void OnGetMyIcon(object obj)
    {
        var gameObj = (GameObject)obj;
        // The icon resource must be a GameObject with a SpriteRenderer; its sprite is copied and
        // the image is resized to the sprite's native size.
        icon.sprite = gameObj.GetComponent<SpriteRenderer>().sprite;
        icon.SetNativeSize();
    }

    void onClose() {
        Hide();
    }

    public void Hide() {
        this.gameObject.SetActive(false);
        clostBtn.onClick.RemoveListener(onClose);
        VehiclePanel.FireHideItemTipsHandler();
    }
}
