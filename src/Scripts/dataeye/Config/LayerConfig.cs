/*
 * Maps food and land type ids to layer order values read from XML, and returns 0 for unknown
 * types. Parse needs both a food child and a land child under the root, because each is
 * dereferenced directly.
 */
using System.Collections.Generic;
using System.Xml;

public class LayerConfig
{
	private static Dictionary<int, int> _foodLayerDic;

	private static Dictionary<int, int> _landLayerDic;

	public static void Parse(XmlNode node)
	{
		_foodLayerDic = new Dictionary<int, int>();
		_landLayerDic = new Dictionary<int, int>();
		if (node != null)
		{
			XmlNodeList childNodes = node.SelectSingleNode("food").ChildNodes;
			if (childNodes != null && childNodes.Count > 0)
			{
				foreach (XmlNode item in childNodes)
				{
					XmlElement xmlElement;
					if (item is XmlElement)
					{
						xmlElement = item as XmlElement;
						// Each child's id and layer must parse as integers, and a repeated id
						// throws ArgumentException.
						_foodLayerDic.Add(int.Parse(xmlElement.GetAttribute("id")), int.Parse(xmlElement.GetAttribute("layer")));
					}
				}
			}
			childNodes = node.SelectSingleNode("land").ChildNodes;
			if (childNodes != null && childNodes.Count > 0)
			{
				foreach (XmlNode landItem in childNodes)
				{
					XmlElement xmlElement;
					if (landItem is XmlElement)
					{
						xmlElement = landItem as XmlElement;
						_landLayerDic.Add(int.Parse(xmlElement.GetAttribute("id")), int.Parse(xmlElement.GetAttribute("layer")));
					}
				}
			}
		}
	}

	public static int GetFoodLayerOrder(int foodType)
	{
		int value = 0;
		// TryGetValue sets value to 0 when the type is absent.
		_foodLayerDic.TryGetValue(foodType, out value);
		return value;
	}

	public static int GetLandLayerOrder(int landType)
	{
		int value = 0;
		_landLayerDic.TryGetValue(landType, out value);
		return value;
	}
}
