/*
 * Reads two URL attributes from the given node and a list of qq entries from its qq children into
 * static fields. Each Parse call replaces the earlier values.
 */
using System.Collections.Generic;
using System.Xml;

public class QQConfig
{
    public static List<QQDef> qqDefList;
    public static string appStoreStarUrl;
    public static string tiebaUrl;

    public static void Parse(XmlNode node)
    {
        // The node must be an element; otherwise root is null and the next line throws.
        XmlElement root = node as XmlElement;
        appStoreStarUrl = root.GetAttribute("appStoreStarUrl");
        tiebaUrl = root.GetAttribute("tiebaUrl");

        qqDefList = new List<QQDef>();
        foreach (XmlElement element in node.SelectNodes("qq"))
        {
            QQDef def = new QQDef();
            def.index = int.Parse(element.GetAttribute("index"));
            // uint.Parse rejects negative or empty values.
            def.num = uint.Parse(element.GetAttribute("num"));
            def.key = element.GetAttribute("key");
            def.state = int.Parse(element.GetAttribute("state"));
            qqDefList.Add(def);
        }
    }
}
