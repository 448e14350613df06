/*
 * Singleton table of location names keyed by numeric Id, read from item elements. Each Parse
 * replaces the table, and the first name wins for a repeated Id.
 */
using System.Collections.Generic;
using System.Xml;

public class LocationConfig : SingletonBase<LocationConfig>
{
	public Dictionary<uint, string> LOCATION;

	public void Parse(XmlNode node)
	{
		LOCATION = new Dictionary<uint, string>();
		XmlNodeList xmlNodeList = node.SelectNodes("item");
		foreach (XmlElement item in xmlNodeList)
		{
			uint key = uint.Parse(item.GetAttribute("Id"));
			string attribute = item.GetAttribute("Name");
			if (!LOCATION.ContainsKey(key))
			{
				LOCATION.Add(key, attribute);
			}
		}
	}
}
