/*
 * Loads per-map level tables from XML and exposes the view of one current map. Parse records each
 * level node's show time and end-level data, then passes its items to ParseNodes. ParseNodes
 * builds the map's LevelDef table, its id list, its ids grouped by level and its concatenated
 * tips. The first map with items becomes current. SwitchMap repoints every current field and sets
 * showTime, which GetDef, idList, levelIdDic and AllAnimalIntro then read. Body scales are a
 * separate table filled through SetBodyScaleOfLevel.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

public class LevelConfig
{
	private static Dictionary<uint, Dictionary<uint, LevelDef>> _mainDic;

	/// <summary>
	/// Maps a level to a body scale. Parse replaces this table, so scales set before Parse are
	/// lost.
	/// </summary>
	private static Dictionary<uint, float> _bodyScaleLevelDic;

	private static Dictionary<uint, uint> _showTimeDic;

	private static Dictionary<uint, List<uint>> _idListDic;

	private static Dictionary<uint, LevelDef> _currMapDic;

	private static List<uint> _currIDList;

	private static Dictionary<uint, List<uint>> _currLevelIdDic;

	/// <summary>
	/// Only SwitchMap sets this, so it stays 0 until the first switch.
	/// </summary>
	private static uint _showTime;

	private static Dictionary<uint, EndLevelDef> _endLevelDic;

	private static Dictionary<uint, Dictionary<uint, List<uint>>> _levelIdDic;

	private static Dictionary<uint, StringBuilder> _introAllDic;

	private static StringBuilder _currAllIntro;

	public static StringBuilder AllAnimalIntro
	{
		get
		{
			return _currAllIntro;
		}
	}

	public static List<uint> idList
	{
		get
		{
			return _currIDList;
		}
	}

	public static Dictionary<uint, List<uint>> levelIdDic
	{
		get
		{
			return _currLevelIdDic;
		}
	}

	public static uint showTime
	{
		get
		{
			return _showTime;
		}
	}

	public static void Parse(XmlNode node)
	{
		_mainDic = new Dictionary<uint, Dictionary<uint, LevelDef>>();
		_bodyScaleLevelDic = new Dictionary<uint, float>();
		_showTimeDic = new Dictionary<uint, uint>();
		_idListDic = new Dictionary<uint, List<uint>>();
		_endLevelDic = new Dictionary<uint, EndLevelDef>();
		_levelIdDic = new Dictionary<uint, Dictionary<uint, List<uint>>>();
		_introAllDic = new Dictionary<uint, StringBuilder>();
		if (node != null)
		{
			XmlNodeList xmlNodeList = node.SelectNodes("level");
			if (xmlNodeList != null && xmlNodeList.Count > 0)
			{
				foreach (XmlNode item in xmlNodeList)
				{
					XmlElement xmlElement;
					if (item is XmlElement)
					{
						xmlElement = item as XmlElement;
						uint key = uint.Parse(xmlElement.GetAttribute("mapid"));
						// Every level node needs a showTime attribute, and a repeated mapid throws
						// ArgumentException here.
						_showTimeDic.Add(key, uint.Parse(xmlElement.GetAttribute("showTime")));
						XmlNodeList nodeList = item.SelectNodes("item");
						ParseNodes(nodeList, key);
						EndLevelDef endLevelDef = new EndLevelDef();
						// Without endlevel, the map still gets an EndLevelDef with endLevel 0 and
						// empty endText.
						if (xmlElement.HasAttribute("endlevel"))
						{
							endLevelDef.endLevel = uint.Parse(xmlElement.GetAttribute("endlevel"));
							endLevelDef.endText = xmlElement.GetAttribute("endtext");
						}
						_endLevelDic.Add(key, endLevelDef);
					}
				}
			}
		}
	}

	private static void ParseNodes(XmlNodeList nodeList, uint mapID)
	{
		// A map with no items returns here. It then has entries in the show-time and end-level
		// tables but not in the per-map level tables that SwitchMap and GetDefByMapID index.
		if (nodeList == null || nodeList.Count <= 0)
		{
			return;
		}
		Dictionary<uint, LevelDef> dictionary = new Dictionary<uint, LevelDef>();
		_mainDic.Add(mapID, dictionary);
		List<uint> list = new List<uint>();
		_idListDic.Add(mapID, list);
		Dictionary<uint, List<uint>> dictionary2 = new Dictionary<uint, List<uint>>();
		_levelIdDic.Add(mapID, dictionary2);
		StringBuilder stringBuilder = new StringBuilder();
		_introAllDic.Add(mapID, stringBuilder);
		// The current views point at the first map parsed with items until SwitchMap changes them.
		if (_currIDList == null)
		{
			_currIDList = list;
		}
		if (_currMapDic == null)
		{
			_currMapDic = dictionary;
		}
		if (_currLevelIdDic == null)
		{
			_currLevelIdDic = dictionary2;
		}
		if (_currAllIntro == null)
		{
			_currAllIntro = stringBuilder;
		}
		int i = 0;
		int count = nodeList.Count;
		for (; i < count; i++)
		{
			if (!(nodeList[i] is XmlElement))
			{
				continue;
			}
			XmlElement xmlElement = nodeList[i] as XmlElement;
			LevelDef foodDef = new LevelDef();
			foodDef.id = uint.Parse(xmlElement.GetAttribute("id"));
			foodDef.upgradeExp = uint.Parse(xmlElement.GetAttribute("nextexp"));
			foodDef.name = xmlElement.GetAttribute("animalname");
			foodDef.tips = xmlElement.GetAttribute("tips");
			foodDef.protectLevel = uint.Parse(xmlElement.GetAttribute("protectlevel"));
			foodDef.layer = int.Parse(xmlElement.GetAttribute("layer"));
			// Without a level attribute, the level is the item's position plus one; for example
			// the third item gets level 3.
			if (xmlElement.HasAttribute("level"))
			{
				foodDef.level = uint.Parse(xmlElement.GetAttribute("level"));
			}
			else
			{
				foodDef.level = (uint)(i + 1);
			}
			// newEat is split on commas as-is, so an empty attribute yields one empty icon name.
			string[] array = xmlElement.GetAttribute("newEat").Split(',');
			foodDef.FoodIcon = new string[array.Length];
			for (int j = 0; j < array.Length; j++)
			{
				foodDef.FoodIcon[j] = array[j];
			}
			foodDef.hp = uint.Parse(xmlElement.GetAttribute("hp"));
			if (xmlElement.HasAttribute("type"))
			{
				foodDef.type = uint.Parse(xmlElement.GetAttribute("type"));
			}
			// A duplicate id within one map throws ArgumentException.
			dictionary.Add(foodDef.id, foodDef);
			list.Add(foodDef.id);
			List<uint> value;
			// Groups ids by level in file order; for example ids 5 and 6, both at level 2, give
			// level 2 → [5, 6].
			if (!dictionary2.TryGetValue(foodDef.level, out value))
			{
				value = new List<uint>();
				dictionary2.Add(foodDef.level, value);
			}
			// Tips are appended with no separator, so "A" then "B" reads "AB".
			stringBuilder.Append(foodDef.tips);
			value.Add(foodDef.id);
		}
	}

	public static void SwitchMap(uint mapID)
	{
		// Each lookup throws KeyNotFoundException for a map missing from its table. A map parsed
		// without items throws at the next line, after _showTime has already changed.
		_showTime = _showTimeDic[mapID];
		_currMapDic = _mainDic[mapID];
		_currIDList = _idListDic[mapID];
		_currLevelIdDic = _levelIdDic[mapID];
		_currAllIntro = _introAllDic[mapID];
	}

	public static void SetBodyScaleOfLevel(uint level, float scale)
	{
		if (_bodyScaleLevelDic.ContainsKey(level))
		{
			_bodyScaleLevelDic[level] = scale;
			return;
		}
		_bodyScaleLevelDic.Add(level, scale);
	}

	public static float GetBodyScale(uint level)
	{
		// A level with no scale set uses 1.
		float value = 1f;
		if (_bodyScaleLevelDic.TryGetValue(level, out value))
		{
			return value;
		}
		return 1f;
	}

	public static LevelDef GetDefByMapID(uint mapid, uint animalID)
	{
		LevelDef value = null;
		// Indexing throws KeyNotFoundException for a map without parsed items. An unknown animal
		// id returns null.
		Dictionary<uint, LevelDef> dictionary = _mainDic[mapid];
		if (dictionary != null)
		{
			dictionary.TryGetValue(animalID, out value);
		}
		return value;
	}

	public static LevelDef GetDef(uint id)
	{
		LevelDef value;
		_currMapDic.TryGetValue(id, out value);
		return value;
	}

	public static EndLevelDef GetEndLevelDef(uint mapID)
	{
		// Every parsed level node has an entry here, and an unknown map throws
		// KeyNotFoundException.
		return _endLevelDic[mapID];
	}

	public static Dictionary<uint, Dictionary<uint, LevelDef>> getMainDict()
	{
		return _mainDic;
	}
}
