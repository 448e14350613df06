/*
 * Adds a count label to Icon and fills both the sprite and the count from one item record.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemIcon : Icon 
{
    private Text _countTxt;

    protected override void OnInit()
    {
        base.OnInit();

        _countTxt = this.transform.FindChild("Text").GetComponent<Text>();
    }

    public virtual void SetData(usercmd.ItemInfo info)
    {
        // The sprite name is the item id under Items/, so itemid 1001 looks up Items/1001 in the
        // item atlas.
        this.LoadSprite(AtlasType.ITEM,AssetPathUtil.GetUI("Items/" + info.itemid));
        _countTxt.text = info.itemnum.ToString();
    }
}
