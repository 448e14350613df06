/// <summary>
/// Reads one item record from a ByteArray in fixed order: three unsigned ints, then the fixed-width
/// desc and name strings. getWayName gets a colored rich-text label for the four known getWayType
/// values and stays null for any other value.
/// </summary>
public class ItemDef
{
	public uint id;

	public uint resId;

	public uint getWayType;

	public string getWayName;

	public string name;

	public string desc;

	public void Read(ByteArray buf)
	{
		id = buf.ReadUnsignedInt();
		resId = buf.ReadUnsignedInt();
		getWayType = buf.ReadUnsignedInt();
		desc = buf.ReadUTFByte(60);
		name = buf.ReadUTFByte(20);
		switch ((ItemGetWayType)getWayType)
		{
		case ItemGetWayType.wujing:
			getWayName = "<color=#16AC16>无尽模式</color>";
			break;
		case ItemGetWayType.xianshi:
			getWayName = "<color=#16AC16>限时模式</color>";
			break;
		case ItemGetWayType.tuanzhan:
			getWayName = "<color=#16AC16>团战模式</color>";
			break;
		case ItemGetWayType.shengcun:
			getWayName = "<color=#16AC16>宇宙大冒险模式</color>";
			break;
		}
	}
}
