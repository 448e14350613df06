/*
 * Builds a PetDef table from animal elements, keyed by id. Each call to Parse replaces the table,
 * and GetDef returns PetDef's default value, rather than throwing, for an unknown id.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

public class PetConfig
{
	private static Dictionary<uint, PetDef> _dic;

	public static void Parse(XmlNode node)
	{
		_dic = new Dictionary<uint, PetDef>();
		foreach (XmlElement xmlElement in node.SelectNodes("animal"))
		{
			PetDef petDef = new PetDef();
			petDef.id = uint.Parse(xmlElement.GetAttribute("id"));
			petDef.CostAir = float.Parse(xmlElement.GetAttribute("costAir"), CultureInfo.InvariantCulture);
			petDef.DiveCD = float.Parse(xmlElement.GetAttribute("diveCD"), CultureInfo.InvariantCulture);
			// Only the exact text 1 sets canFeed; a missing attribute gives false.
			petDef.canFeed = xmlElement.GetAttribute("canFeed") == "1";
			petDef.Foods = new List<int>();
			// Empty pieces, such as those from an empty attribute or a trailing comma, are
			// skipped.
			foreach (string food in xmlElement.GetAttribute("foods").Split(','))
			{
				if (!string.IsNullOrEmpty(food))
				{
					petDef.Foods.Add(int.Parse(food));
				}
			}
			foreach (string areaAir in xmlElement.GetAttribute("areaAir").Split('|'))
			{
				string[] array = areaAir.Split(':');
				// A piece such as 3:0.5 adds key 3 with 0.5. Pieces that do not split into exactly
				// two parts, including empty ones, are ignored.
				if (array.Length == 2)
				{
					petDef.costAirDic.Add(int.Parse(array[0]), float.Parse(array[1], CultureInfo.InvariantCulture));
				}
			}
			_dic.Add(petDef.id, petDef);
		}
	}

	public static PetDef GetDef(uint id)
	{
		PetDef value;
		_dic.TryGetValue(id, out value);
		return value;
	}
}
