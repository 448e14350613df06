/*
 * Describes one daily task read from a ByteArray in a fixed field order. The strings are
 * fixed-width, and the enum values are cast from raw unsigned ints.
 */
using System;

public class DailyDef
{
	public uint id;
	public uint rewardCount;
	public uint reward;
	public uint typeValue;
	public uint showIcon;
	public string tip;
	public string text;
	public EnumTaskType type;
	public EnumJumpType jumpType;
	public enum EnumTaskType : int {
		TEAM = 1,
		SHARE = 2,
		CHAT = 3,
		OTHER = 4,
		ACHIEVEMENT = 5,
	}
	
	public enum EnumJumpType : int {
		NONE = 0,
		FOREST = 1,
		SEA = 2,
		SKY = 3,
		HYBRID = 4,
		BUG = 5,
		TEAM = 11,
		UNIVERSE = 12,
		SHARE = 21,
		CHAT = 22,
		SIGN = 23,
		UNCOMPLETE = 24,
	}

	public void Read(ByteArray buf)
	{
		id = buf.ReadUnsignedInt();
		// The cast does no range check, so values outside the enum are kept as they are.
		type = (EnumTaskType)buf.ReadUnsignedInt();
		text = buf.ReadUTFByte(256);
		tip = buf.ReadUTFByte(64);
		showIcon = buf.ReadUnsignedInt();
		typeValue = buf.ReadUnsignedInt();
		// Reward text has the form "item-count"; for example "101-5" gives reward 101 and
		// rewardCount 5. Text without '-' leaves both at 0.
		string rewardText = buf.ReadUTFByte(32);
		string[] array = rewardText.Split('-');
		if (array.Length > 1)
		{
			reward = uint.Parse(array[0]);
			rewardCount = uint.Parse(array[1]);
		}
		jumpType = (EnumJumpType)buf.ReadUnsignedInt();
	}
}
