/*
 * Parses one map's XML into a list of MapConfig entries from node elements and a list of
 * MapAreaConfig entries from area elements, and caches both under the map's id. SwitchMap then
 * makes one cached map current through NodeList and AreaList, which stay null until SwitchMap is
 * first called.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class MapConfig
{
	private static Dictionary<uint, List<MapConfig>> _nodeDic = new Dictionary<uint, List<MapConfig>>();

	private static Dictionary<uint, List<MapAreaConfig>> _areaDic = new Dictionary<uint, List<MapAreaConfig>>();

	private static List<MapConfig> _nodeList;

	private static List<MapAreaConfig> _areaList;

	public int type;

	public int landID;

	public float px;

	public float py;

	public float scale;

	public float angle;

	public static List<MapConfig> NodeList
	{
		get
		{
			return _nodeList;
		}
	}

	public static List<MapAreaConfig> AreaList
	{
		get
		{
			return _areaList;
		}
	}

	public static void Parse(string xml)
	{
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(xml);
		XmlElement root = xmlDocument.SelectSingleNode("config") as XmlElement;
		// GetAttribute yields an empty string for a missing attribute, so uint.Parse throws here,
		// as the numeric parses below do. The dictionaries are written only at the end, so a
		// failed parse stores nothing for this map.
		uint mapID = uint.Parse(root.GetAttribute("id"));
		List<MapConfig> nodeList = new List<MapConfig>();
		foreach (XmlElement xmlElement in root.SelectNodes("node"))
		{
			MapConfig mapConfig = new MapConfig();
			mapConfig.type = int.Parse(xmlElement.GetAttribute("type"));
			mapConfig.landID = int.Parse(xmlElement.GetAttribute("landID"));
			// Invariant culture makes a value such as 1.5 parse the same on systems whose decimal
			// separator is a comma; the other float attributes follow the same rule.
			mapConfig.px = float.Parse(xmlElement.GetAttribute("px"), CultureInfo.InvariantCulture);
			mapConfig.py = float.Parse(xmlElement.GetAttribute("py"), CultureInfo.InvariantCulture);
			mapConfig.scale = float.Parse(xmlElement.GetAttribute("scale"), CultureInfo.InvariantCulture);
			mapConfig.angle = float.Parse(xmlElement.GetAttribute("angle"), CultureInfo.InvariantCulture);
			nodeList.Add(mapConfig);
		}
		List<MapAreaConfig> areaList = new List<MapAreaConfig>();
		foreach (XmlElement xmlElement in root.SelectNodes("area"))
		{
			MapAreaConfig mapAreaConfig = new MapAreaConfig();
			mapAreaConfig.type = int.Parse(xmlElement.GetAttribute("type"));
			mapAreaConfig.landID = int.Parse(xmlElement.GetAttribute("landID"));
			mapAreaConfig.px = float.Parse(xmlElement.GetAttribute("px"), CultureInfo.InvariantCulture);
			mapAreaConfig.py = float.Parse(xmlElement.GetAttribute("py"), CultureInfo.InvariantCulture);
			mapAreaConfig.scaleX = float.Parse(xmlElement.GetAttribute("scaleX"), CultureInfo.InvariantCulture);
			mapAreaConfig.scaleY = float.Parse(xmlElement.GetAttribute("scaleY"), CultureInfo.InvariantCulture);
			mapAreaConfig.angle = float.Parse(xmlElement.GetAttribute("angle"), CultureInfo.InvariantCulture);
			areaList.Add(mapAreaConfig);
		}
		// Indexer assignment, so parsing the same id again replaces its lists instead of throwing.
		_nodeDic[mapID] = nodeList;
		_areaDic[mapID] = areaList;
	}

	public static void SwitchMap(uint mapID)
	{
		// An id never passed to Parse throws KeyNotFoundException and leaves both current lists
		// unchanged.
		_nodeList = _nodeDic[mapID];
		_areaList = _areaDic[mapID];
	}
}
