/*
 * Builds item lookup tables from a byte blob. After UnCompress, it reads a record count and then
 * that many ItemDef records in order.
 */
using System.Collections.Generic;

public class ItemConf
{
	public static Dictionary<uint, ItemDef> itemMap;
	
	public static List<ItemDef> itemList;

	public static void Parse(byte[] bytes)
	{
		itemMap = new Dictionary<uint, ItemDef>();
		itemList = new List<ItemDef>();
		ByteArray byteArray = new ByteArray();
		byteArray.WriteBytes(bytes, 0u);
		byteArray.UnCompress();
		uint num = byteArray.ReadUnsignedInt();
		uint num2 = 0u;
		while (num2 < num)
		{
			ItemDef itemDef = new ItemDef();
			itemDef.Read(byteArray);
			// Records with id 0 are still read, which keeps the buffer position, but they are not
			// stored. Duplicate ids throw ArgumentException.
			if (itemDef.id > 0u)
			{
				itemMap.Add(itemDef.id, itemDef);
				itemList.Add(itemDef);
			}
			num2++;
		}
	}
}
