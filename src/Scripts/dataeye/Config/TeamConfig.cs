/*
 * Parses each team child element into a TeamDef with ID, name and avatar ID, stored by ID.
 * GetTeamDef returns null for an ID that was not loaded.
 */
using System.Collections.Generic;
using System.Xml;

public class TeamConfig
{
	private static Dictionary<uint, TeamDef> _dic;

	public static void Parse(XmlNode node)
	{
		_dic = new Dictionary<uint, TeamDef>();
		foreach (XmlElement xmlElement in node.SelectNodes("team"))
		{
			TeamDef teamDef = new TeamDef();
			teamDef.id = uint.Parse(xmlElement.GetAttribute("id"));
			teamDef.name = xmlElement.GetAttribute("name");
			teamDef.avatarID = int.Parse(xmlElement.GetAttribute("avatarID"));
			// A repeated ID throws and stops the parse.
			_dic.Add(teamDef.id, teamDef);
		}
	}

	public static TeamDef GetTeamDef(uint id)
	{
		TeamDef value;
		_dic.TryGetValue(id, out value);
		return value;
	}
}
