/*
 * Decompresses a binary blob, reads a uint count, then reads that many SkillDef records and keeps
 * them in a table keyed by ID.
 */
using System.Collections.Generic;

public class SkillConfig
{
	private static Dictionary<uint, SkillDef> _dic;

	public static void Parse(byte[] bytes)
	{
		_dic = new Dictionary<uint, SkillDef>();
		ByteArray byteArray = new ByteArray();
		byteArray.WriteBytes(bytes, 0u);
		byteArray.UnCompress();
		uint num = byteArray.ReadUnsignedInt();
		for (uint i = 0u; i < num; i++)
		{
			SkillDef skillDef = new SkillDef();
			skillDef.Read(byteArray);
			// Zero-ID records are still read, which keeps the stream aligned, but they are not
			// stored.
			if (skillDef.id > 0u)
			{
				_dic.Add(skillDef.id, skillDef);
			}
		}
	}

	public static SkillDef GetDef(uint id)
	{
		SkillDef value;
		_dic.TryGetValue(id, out value);
		return value;
	}
}
