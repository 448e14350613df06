/*
 * Loads battle settings for each map from XML and answers map lookups. Parse fills a mapid-keyed
 * table of BattleDef and a list of the map ids above 1000. It also reads an optional vehicle
 * showlevel. The lookups read these tables, so Parse must run first.
 */
using System.Collections.Generic;
using System.Xml;

public class GameConfig
{
	private static Dictionary<uint, BattleDef> _dictionary;

	private static List<uint> _mapIDList;

	private static int _vehicleShowLevel;

	public static int vehicleShowLevel
	{
		get
		{
			return _vehicleShowLevel;
		}
	}

	public static void Parse(XmlNode node)
	{
		_dictionary = new Dictionary<uint, BattleDef>();
		_mapIDList = new List<uint>();
		if (node != null)
		{
			XmlNodeList xmlNodeList = node.SelectNodes("battle");
			if (xmlNodeList != null && xmlNodeList.Count > 0)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					if (item is XmlElement)
					{
						XmlElement xmlElement = item as XmlElement;
						BattleDef battleDef = new BattleDef();
						battleDef.mode = int.Parse(xmlElement.GetAttribute("type"));
						battleDef.width = uint.Parse(xmlElement.GetAttribute("width"));
						battleDef.height = uint.Parse(xmlElement.GetAttribute("height"));
						battleDef.mapid = uint.Parse(xmlElement.GetAttribute("mapid"));
						battleDef.mapType = int.Parse(xmlElement.GetAttribute("maptype"));
						// radarid, breathid and efflandid stay raw strings, and an empty attribute
						// yields one empty entry. landid drops empty pieces and parses the rest;
						// for example "3,,5" gives [3, 5].
						battleDef.radarIDList = new List<string>(xmlElement.GetAttribute("radarid").Split(','));
						string[] array = xmlElement.GetAttribute("landid").Split(',');
						battleDef.landIDList = new List<uint>();
						for (int i = 0; i < array.Length; i++)
						{
							if (!string.IsNullOrEmpty(array[i]))
							{
								battleDef.landIDList.Add(uint.Parse(array[i]));
							}
						}
						battleDef.breathidList = new List<string>(xmlElement.GetAttribute("breathid").Split(','));
						battleDef.effLandIDList = new List<string>(xmlElement.GetAttribute("efflandid").Split(','));
						// A repeated mapid throws ArgumentException.
						_dictionary.Add(battleDef.mapid, battleDef);
						if (battleDef.mapid > 1000)
						{
							_mapIDList.Add(battleDef.mapid);
						}
					}
				}
			}
			XmlElement xmlElement2 = node.SelectSingleNode("vehicle") as XmlElement;
			if (xmlElement2 != null)
			{
				// When no vehicle node exists, this keeps its previous value, which is 0 at start.
				_vehicleShowLevel = int.Parse(xmlElement2.GetAttribute("showlevel"));
			}
		}
	}

	public static BattleDef GetBattleDef(uint mapID)
	{
		BattleDef value;
		_dictionary.TryGetValue(mapID, out value);
		return value;
	}

	public static List<uint> MapIDList
	{
		get
		{
			return _mapIDList;
		}
	}

	public static uint GetMapId(int mapType, int battleModeType)
	{
		// Returns the first match in dictionary enumeration order. With no match it falls back to
		// the first listed map above 1000, and that throws if the list is empty.
		foreach (BattleDef value in _dictionary.Values)
		{
			if (value.mapType == mapType && value.mode == battleModeType)
			{
				return value.mapid;
			}
		}
		return _mapIDList[0];
	}

	public static int GetMapType(uint mapID)
	{
		// A map with no battle entry gives type 0.
		BattleDef battleDef = GetBattleDef(mapID);
		if (battleDef == null)
		{
			return 0;
		}
		return battleDef.mapType;
	}
}
