/*
 * Parses the openLevel attribute of an XML element into the static OpenLevel.
 */
using System.Xml;

public class SurviveConfig
{
    public static uint OpenLevel;

    public static void Parse(XmlNode node)
    {
        OpenLevel = uint.Parse((node as XmlElement).GetAttribute("openLevel"));
    }
}
