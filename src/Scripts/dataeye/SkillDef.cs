/*
 * Describes one skill read from a ByteArray, and its fields must be read in exactly this order.
 * The raw text for buffs, buff effects and debuffs is read first and parsed only for a non-zero
 * id. Parsing fills buffList, a buff-to-effect table and BuffDef entries keyed by type. HasBuff,
 * HasBuffEffect and GetBuffEffect query these.
 */
using System;
using System.Collections.Generic;

public class SkillDef
{
	public uint id;

	public string name;

	public string desc;

	public uint type;

	public float cd;

	public string effect;

	public List<uint> buffList;

	public uint releaseEffect;

	public float releaseEffTime;

	public bool releaseEffFollow;

	public bool releaseEffRotate;

	public int releaseEffLayer;

	public uint endEffect;

	public float endEffTime;

	private Dictionary<uint, uint> _buffEffDic;

	public bool buffEffFollow;

	public uint icon;

	public bool isHideSelf;

	public uint hitEffect;

	public float hitEffTime;

	public bool isChangeModel;

	public bool releaseEffunscale;

	public uint specBufAnimalID = 0u;

	public Dictionary<uint, BuffDef> debuffValueDic;

	public void Read(ByteArray buf)
	{
		id = buf.ReadUnsignedInt();
		name = buf.ReadUTFByte(32);
		desc = buf.ReadUTFByte(128);
		type = buf.ReadUnsignedInt();
		cd = buf.ReadFloat();
		effect = buf.ReadUTFByte(32);
		// Buff list text, which is parsed below once the id is known.
		string text = buf.ReadUTFByte(32);
		releaseEffect = buf.ReadUnsignedInt();
		releaseEffTime = buf.ReadFloat();
		// True when the stored value is 0, unlike the other flags here, which are true on 1.
		releaseEffFollow = (buf.ReadUnsignedInt() == 0);
		releaseEffRotate = (buf.ReadUnsignedInt() == 1);
		releaseEffLayer = buf.ReadSignedInt();
		endEffect = buf.ReadUnsignedInt();
		endEffTime = buf.ReadFloat();
		// Buff effect pair text such as "7:42", which is parsed below.
		string text2 = buf.ReadUTFByte(16);
		_buffEffDic = new Dictionary<uint, uint>();
		buffEffFollow = (buf.ReadUnsignedInt() == 1);
		icon = buf.ReadUnsignedInt();
		isHideSelf = (buf.ReadUnsignedInt() == 1);
		hitEffect = buf.ReadUnsignedInt();
		hitEffTime = buf.ReadFloat();
		isChangeModel = (buf.ReadUnsignedInt() == 1);
		releaseEffunscale = (buf.ReadSignedInt() == 1);
		specBufAnimalID = buf.ReadUnsignedInt();
		debuffValueDic = new Dictionary<uint, BuffDef>();
		string text3 = buf.ReadUTFByte(64);
		// For id 0 every field is still read, which keeps the buffer position, but buffList stays
		// null and both tables stay empty.
		if (id > 0)
		{
			// Only the first buffId:effectId pair is stored; for example "7:42" maps buff 7 to
			// effect 42.
			string[] array = text2.Split(':');
			if (array.Length > 1)
			{
				_buffEffDic.Add(uint.Parse(array[0]), uint.Parse(array[1]));
			}
			buffList = new List<uint>();
			if (!string.IsNullOrEmpty(text))
			{
				// Entries look like "12:3|15:1", which gives buffList [12, 15]. Entries without
				// exactly two parts are skipped.
				string[] array2 = text.Split('|');
				string[] array3 = array2;
				foreach (string text4 in array3)
				{
					if (!string.IsNullOrEmpty(text4))
					{
						string[] array4 = text4.Split(':');
						if (array4.Length == 2)
						{
							buffList.Add(uint.Parse(array4[0]));
						}
					}
				}
			}
			// Each non-empty entry becomes a BuffDef, for example "2:1500:300", and a repeated
			// type throws ArgumentException.
			string[] array5 = text3.Split('|');
			int i = 0;
			int num = array5.Length;
			for (; i < num; i++)
			{
				if (!string.IsNullOrEmpty(array5[i]))
				{
					BuffDef buffDef = new BuffDef();
					buffDef.Parse(array5[i]);
					debuffValueDic.Add(buffDef.type, buffDef);
				}
			}
		}
	}

	public bool HasBuffEffect(uint buffID)
	{
		if (_buffEffDic.Count == 0)
		{
			return false;
		}
		return _buffEffDic.ContainsKey(buffID);
	}

	public bool HasBuff(uint buffID)
	{
		return buffList.Contains(buffID);
	}

	public uint GetBuffEffect(uint buffID)
	{
		// Throws KeyNotFoundException when the buff is absent, so check HasBuffEffect first.
		return _buffEffDic[buffID];
	}
}
