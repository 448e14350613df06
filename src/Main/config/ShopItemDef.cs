/*
 * Holds one shop item read by ShopItemConfig, plus objref, which Parse never sets.
 */
using UnityEngine;

public class ShopItemDef
{
    public int itemid;
    public string itemname;
    public string itemdetail;
    public int kind;
    /// <summary>
    /// Which currency pays cost_money_num.
    /// </summary>
    public int cost_money_id;      // 2001 小蘑菇, 2002 小浆果
    public int cost_money_num;
    public int itemNum;
    public int valid;
    public bool nosale;
    public bool isNew;
    public GameObject objref;
}
