/*
 * Maps each rule element's key attribute to its inner text. get returns null for an unknown key.
 */
using System.Collections.Generic;
using System.Xml;

public class RulesConfig
{
    private static Dictionary<string, string> _dic;

    public static void Parse(XmlNode node)
    {
        _dic = new Dictionary<string, string>();
        foreach (XmlElement element in node.SelectNodes("rule"))
        {
            // A repeated key makes Add throw.
            _dic.Add(element.GetAttribute("key"), element.InnerText);
        }
    }

    public static string get(string key)
    {
        string text;
        _dic.TryGetValue(key, out text);
        return text;
    }
}
