/*
 * Parses map elements into MapUnlockDef entries kept in a static list. Lookups then find an entry
 * by its selector type. Three attributes hold comma-separated integer lists. Parse must run before
 * GetMapUnlockDef.
 */
using System.Collections.Generic;
using System.Xml;

public class MapUnlockConfig
{
    public static List<MapUnlockDef> mapUnlockDefList;

    public static void Parse(XmlNode node)
    {
        // Each Parse replaces the earlier list.
        mapUnlockDefList = new List<MapUnlockDef>();
        foreach (XmlElement element in node.SelectNodes("map"))
        {
            MapUnlockDef def = new MapUnlockDef();
            // GetAttribute returns an empty string for a missing attribute, so int.Parse throws on
            // it.
            def.mapSelectorTypeIndex = int.Parse(element.GetAttribute("mapSelectorTypeIndex"));
            def.uiTabName = element.GetAttribute("uiTabName");
            def.bgName = element.GetAttribute("bgName");
            def.title = element.GetAttribute("title");
            def.lockTips = element.GetAttribute("lockTips");
            def.unlockConditonList = ParseList(element.GetAttribute("unlockConditon"));
            def.mapAchieveIndexList = ParseList(element.GetAttribute("mapAchieveIndex"));
            def.iconAchieveIndexList = ParseList(element.GetAttribute("iconAchieveIndex"));
            mapUnlockDefList.Add(def);
        }
    }

    /// <summary>
    /// A linear search where the first match wins among duplicates; it returns null when nothing
    /// matches.
    /// </summary>
    public static MapUnlockDef GetMapUnlockDef(int mapSelectorType)
    {
        foreach (MapUnlockDef def in mapUnlockDefList)
        {
            if (def.mapSelectorTypeIndex == mapSelectorType)
                return def;
        }
        return null;
    }

    /// <summary>
    /// Empty pieces are skipped: "1,2,,3" gives [1,2,3] and an empty attribute gives an empty list.
    /// </summary>
    private static List<int> ParseList(string text)
    {
        List<int> list = new List<int>();
        foreach (string value in text.Split(','))
        {
            if (!string.IsNullOrEmpty(value))
                list.Add(int.Parse(value));
        }
        return list;
    }
}
