/*
 * Loads vehicle definitions from XML and vehicle-maker costs from a compressed binary blob into
 * static lists, then looks entries up by id and level. The XML Parse rebuilds vehicleDefList and
 * also groups the same objects by id in vehicleMap. The byte Parse rebuilds vehicleMakerDefList
 * through VehicleMakerDef.Read. The lists start out null, so each Parse has to run before its
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class VehicleConfig
{
	public static List<VehicleDef> vehicleDefList;
	public static List<VehicleMakerDef> vehicleMakerDefList;
	public static Dictionary<int, List<VehicleDef>> vehicleMap;

	public static string vehicleDesc = string.Empty;

	public static void Parse(XmlNode node)
	{
		VehicleConfig.vehicleDefList = new List<VehicleDef>();
		VehicleConfig.vehicleMap = new Dictionary<int, List<VehicleDef>>();
		
		// A null node, or one with no vehicle children, leaves both collections empty rather than
		// null.
		if (null != node) 
		{
			XmlNodeList vehicleNodeList = node.SelectNodes("vehicle");
			if(null != vehicleNodeList && vehicleNodeList.Count > 0)
			{
				foreach (XmlNode n in vehicleNodeList)
				{
					XmlElement element = n as XmlElement;
					VehicleDef def = new VehicleDef();
					// GetAttribute returns an empty string for a missing attribute, and that
					// string is passed to GeneralUtils.TryParseInt.
					GeneralUtils.TryParseInt(element.GetAttribute("id"), out def.id);
					GeneralUtils.TryParseInt(element.GetAttribute("lv"), out def.lv);
					GeneralUtils.TryParseInt(element.GetAttribute("maxLv"), out def.maxLv);
					GeneralUtils.TryParseInt(element.GetAttribute("actor"), out def.actorId);
					GeneralUtils.TryParseInt(element.GetAttribute("bottomAvatar"), out def.bottomAvatar);
					GeneralUtils.TryParseInt(element.GetAttribute("topAvatar"), out def.topAvatar);
					GeneralUtils.TryParseInt(element.GetAttribute("effect"), out def.effect);
					def.name = element.GetAttribute("name");
					def.childName = element.GetAttribute("childName");

					VehicleConfig.vehicleDefList.Add(def);
					List<VehicleDef> defList;
					// Rows that share an id are collected in one list, in file order; for example,
					// id 3 at lv 1 and lv 2 puts both in vehicleMap[3].
					if (VehicleConfig.vehicleMap.ContainsKey(def.id))
					{
						defList = VehicleConfig.vehicleMap[def.id];
					}
					else
					{
						defList = new List<VehicleDef>();
						VehicleConfig.vehicleMap[def.id] = defList;
					}
					defList.Add(def);
				}
			}
		}
	}

	public static void Parse(Byte[] bytes)
	{
		VehicleConfig.vehicleMakerDefList = new List<VehicleMakerDef>();

		ByteArray byteArray = new ByteArray();
		byteArray.WriteBytes(bytes, 0);
		// The blob is decompressed before reading. It holds an unsigned count followed by that
		// many records.
		byteArray.UnCompress();
		
		uint listLen = byteArray.ReadUnsignedInt();
		for (uint i = 0; i < listLen; i++) 
		{
			VehicleMakerDef vehicleMakerDef = new VehicleMakerDef();
			vehicleMakerDef.Read(byteArray);
			// Records with id 0 are still read in full, so the next record starts at the right
			// place, but they are not kept.
			if(vehicleMakerDef.id > 0)
				VehicleConfig.vehicleMakerDefList.Add(vehicleMakerDef);
		}
	}

	/// <summary>
	/// Linear scan that returns the first match or null. The int arguments are compared with uint
	/// fields as long, so a negative id or lv never matches.
	/// </summary>
	public static VehicleMakerDef GetVehicleMakerDef(int id, int lv)
	{ 
		for (int i = 0; i < VehicleConfig.vehicleMakerDefList.Count; i++)
		{
			VehicleMakerDef vehicleMakerDef = VehicleConfig.vehicleMakerDefList[i];
			if (vehicleMakerDef.id == id && vehicleMakerDef.lv == lv)
			{
				return vehicleMakerDef;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the first definition in file order that matches both id and level, or null.
	/// </summary>
	public static VehicleDef GetVehicleDef(int id, int lv)
	{
		for (int i = 0; i < VehicleConfig.vehicleDefList.Count; i++)
		{
			VehicleDef def = VehicleConfig.vehicleDefList[i];
			if (def.id == id && def.lv == lv)
			{
				return def;
			}
		}
		return null;
	}

}

public class VehicleDef
{
	public int id;
	public int lv;
	public int maxLv;
	public int bottomAvatar;
	public int topAvatar;
	public int actorId;
	public int effect;
	public string name;
	public string childName;

	private bool isUsing = false;
	private float progress = 0.0f;
}

public class VehicleMakerDef
{
	public uint id;
	public uint lv;
	public Dictionary<int, int> needItemMap;
	public uint costMoney;

	/// <summary>
	/// Reads id, lv, the item string and costMoney in that order. The string is read even when id
	/// is 0, so costMoney comes from the right position.
	/// </summary>
	public void Read(ByteArray buf)
	{
		this.id = buf.ReadUnsignedInt();
		this.lv = buf.ReadUnsignedInt();
		string needItemStr = buf.ReadUTFByte(60);
		if(id > 0)
		{
			this.needItemMap = new Dictionary<int, int>();
			// needItemStr holds item:count pairs split by bars; for example, "5:2|7:1" gives {5:2,
			// 7:1}. A pair without a colon throws IndexOutOfRangeException, and a repeated item id
			// makes Add throw.
			foreach (string itemStr in needItemStr.Split('|'))
			{
				string[] idStr = itemStr.Split(':');
				int key;
				GeneralUtils.TryParseInt(idStr[0], out key);
				int value;
				GeneralUtils.TryParseInt(idStr[1], out value);
				needItemMap.Add(key, value);
			}
		}
		this.costMoney = buf.ReadUnsignedInt();
	}
}
