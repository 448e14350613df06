/*
 * Parses the shop config into static tables: kind display order, a show level per map type, items
 * by id, items grouped by kind, and the kinds that contain new items. Parse must run before any
 * getter, and each call rebuilds every table.
 */
using System.Collections.Generic;
using System.Xml;

public class ShopItemConfig
{
    public static Dictionary<int, ShopItemDef> _itemDict;
    public static Dictionary<int, List<ShopItemDef>> KindList;
    public static List<int> NewKindList;

    private static Dictionary<int, int> _kindOrderDic;
    private static Dictionary<int, uint> _circleShowLevelDic;

    public static void Parse(XmlNode node)
    {
        _itemDict = new Dictionary<int, ShopItemDef>();
        KindList = new Dictionary<int, List<ShopItemDef>>();
        NewKindList = new List<int>();
        _kindOrderDic = new Dictionary<int, int>();
        _circleShowLevelDic = new Dictionary<int, uint>();

        foreach (XmlElement element in node.SelectNodes("kind"))
        {
            // Each kind id may appear once; a repeat makes Add throw.
            _kindOrderDic.Add(int.Parse(element.GetAttribute("id")), int.Parse(element.GetAttribute("order")));
        }

        foreach (XmlElement element in node.SelectNodes("circle"))
        {
            // Each map type may appear once; showlevel must parse as a non-negative uint.
            _circleShowLevelDic.Add(int.Parse(element.GetAttribute("maptype")), uint.Parse(element.GetAttribute("showlevel")));
        }

        foreach (XmlElement element in node.SelectNodes("item"))
        {
            ShopItemDef def = new ShopItemDef();
            def.itemid = int.Parse(element.GetAttribute("itemid"));
            def.itemname = element.GetAttribute("itemname");
            def.itemdetail = element.GetAttribute("itemdetail");
            def.kind = int.Parse(element.GetAttribute("kind"));
            def.cost_money_id = int.Parse(element.GetAttribute("cost_money_id"));
            def.cost_money_num = int.Parse(element.GetAttribute("cost_money_num"));
            def.itemNum = int.Parse(element.GetAttribute("itemNum"));
            def.valid = int.Parse(element.GetAttribute("valid"));
            // Only "1" counts as true; a missing or other value is false.
            def.nosale = element.GetAttribute("nosale") == "1";
            def.isNew = element.GetAttribute("isNew") == "1";
            // A repeated itemid makes Add throw.
            _itemDict.Add(def.itemid, def);

            // Items are grouped by kind in document order.
            List<ShopItemDef> list;
            if (!KindList.TryGetValue(def.kind, out list))
            {
                list = new List<ShopItemDef>();
                KindList.Add(def.kind, list);
            }
            list.Add(def);

            // Kinds are kept in first-seen order without repeats: items of kinds 2, 1 and 2, with
            // the last two new, give [1, 2].
            if (def.isNew && !NewKindList.Contains(def.kind))
                NewKindList.Add(def.kind);
        }
    }

    public static bool HasNew
    {
        get { return NewKindList.Count > 0; }
    }

    /// <summary>
    /// Returns null for an unknown id.
    /// </summary>
    public static ShopItemDef GetDef(int itemId)
    {
        ShopItemDef def;
        _itemDict.TryGetValue(itemId, out def);
        return def;
    }

    /// <summary>
    /// An unknown kind returns 0, the same as a kind whose order is 0.
    /// </summary>
    public static int GetKindOrder(int kind)
    {
        int order;
        _kindOrderDic.TryGetValue(kind, out order);
        return order;
    }

    /// <summary>
    /// An unknown map type returns 0.
    /// </summary>
    public static uint GetCircleShowLevel(int mapType)
    {
        uint level;
        _circleShowLevelDic.TryGetValue(mapType, out level);
        return level;
    }
}
