/*
 * Loads food items for each map from XML and exposes the items of one current map. Parse builds an
 * item table and an id list for every food node, keyed by mapid. The first map parsed becomes
 * current. SwitchMap later repoints the current table and list, which GetDef and currIDList read.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class FoodConfig
{
	private static Dictionary<int, FoodDef> _dic;

	private static Dictionary<uint, Dictionary<int, FoodDef>> _totalDic;
	
	private static Dictionary<uint, List<int>> _idListDic;

	private static List<int> _currIDList;

	public static List<int> currIDList
	{
		get
		{
			return _currIDList;
		}
	}

	public static void Parse(XmlNode node)
	{
		_totalDic = new Dictionary<uint, Dictionary<int, FoodDef>>();
		_idListDic = new Dictionary<uint, List<int>>();
		if (node != null)
		{
			XmlNodeList xmlNodeList = node.SelectNodes("food");
			if (xmlNodeList != null && xmlNodeList.Count > 0)
			{
				foreach (XmlNode foodNode in xmlNodeList)
				{
					if (!(foodNode is XmlElement))
					{
						continue;
					}
					XmlElement xmlElement = foodNode as XmlElement;
					// Dictionary.Add throws ArgumentException if two food nodes share a mapid.
					uint key = uint.Parse(xmlElement.GetAttribute("mapid"));
					Dictionary<int, FoodDef> dictionary = new Dictionary<int, FoodDef>();
					_totalDic.Add(key, dictionary);
					XmlNodeList xmlNodeList2 = foodNode.SelectNodes("item");
					List<int> list = new List<int>();
					_idListDic.Add(key, list);
					// Only the first map parsed fills the current view, even when that map has no
					// items.
					if (_currIDList == null)
					{
						_currIDList = list;
					}
					if (_dic == null)
					{
						_dic = dictionary;
					}
					if (xmlNodeList2 == null || xmlNodeList2.Count <= 0)
					{
						continue;
					}
					foreach (XmlNode itemNode in xmlNodeList2)
					{
						if (itemNode is XmlElement)
						{
							XmlElement xmlElement2 = itemNode as XmlElement;
							FoodDef foodDef = new FoodDef();
							foodDef.id = int.Parse(xmlElement2.GetAttribute("id"));
							foodDef.name = xmlElement2.GetAttribute("name");
							foodDef.type = int.Parse(xmlElement2.GetAttribute("type"));

							// hp and exp are optional and stay 0 when absent.
							if (xmlElement2.HasAttribute("hp"))
							{
								foodDef.hp = uint.Parse(xmlElement2.GetAttribute("hp"));
							}
							if (xmlElement2.HasAttribute("exp"))
							{
								foodDef.exp = uint.Parse(xmlElement2.GetAttribute("exp"));
							}
							// A duplicate item id within one map throws ArgumentException. The id
							// list keeps file order.
							dictionary.Add(foodDef.id, foodDef);
							list.Add(foodDef.id);
						}
					}
				}
			}
		}
	}

	public static void SwitchMap(uint mapID)
	{
		// An unknown map id throws KeyNotFoundException.
		_dic = _totalDic[mapID];
		_currIDList = _idListDic[mapID];
	}

	public static FoodDef GetDef(int id)
	{
		FoodDef value;
		// Returns null when the id is not in the current map.
		_dic.TryGetValue(id, out value);
		return value;
	}
}
