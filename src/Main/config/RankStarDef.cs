/*
 * Holds one rank level read from a binary record of seven 32-bit integers and two fixed-width
 * strings, 124 bytes in total. It can turn its reward field into display text.
 */
using System;
using System.Collections.Generic;

public class RankStarDef
{
    public int lv;
    public int index;
    public string name;
    public int Star;
    public int riseLine;
    public int loseLine;
    public int teamRiseLine;
    public int teamLoseLine;
    private string _reward;

    /// <summary>
    /// The read order must match the record layout exactly, because every read advances the shared
    /// cursor.
    /// </summary>
    public void Read(ByteArray buf)
    {
        lv = buf.ReadSignedInt();
        index = buf.ReadSignedInt();
        name = buf.ReadUTFByte(32);
        Star = buf.ReadSignedInt();
        riseLine = buf.ReadSignedInt();
        loseLine = buf.ReadSignedInt();
        teamRiseLine = buf.ReadSignedInt();
        teamLoseLine = buf.ReadSignedInt();
        _reward = buf.ReadUTFByte(64);     // 2001-100|2002-10
    }

    /// <summary>
    /// "2001-100|2002-10" becomes the name of item 2001 plus "x100", then "、", then the same for
    /// 2002. Pieces without '-' are skipped, so an empty reward gives an empty string.
    /// </summary>
    public string GetRewardString()
    {
        List<string> list = new List<string>();
        string[] rewards = _reward.Split('|');
        for (int i = 0, count = rewards.Length; i < count; ++i)
        {
            string[] item = rewards[i].Split('-');
            if (item.Length > 1)
                list.Add(ItemConf.itemMap[UInt32.Parse(item[0])].name + "x" + item[1]);
        }
        return String.Join("、", list);
    }
}
