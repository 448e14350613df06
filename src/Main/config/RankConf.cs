/*
 * Loads rank levels from a zlib-compressed binary made of a big-endian record count followed by
 * fixed-size records. Each record is read by RankStarDef and indexed by lv.
 */
using System.Collections.Generic;

public class RankConf
{
    private static Dictionary<int, RankStarDef> _dic;

    public static void Parse(byte[] bytes)
    {
        _dic = new Dictionary<int, RankStarDef>();

        ByteArray buf = new ByteArray();
        buf.WriteBytes(bytes, 0);
        buf.UnCompress();

        uint count = buf.ReadUnsignedInt();
        for (uint i = 0; i < count; ++i)
        {
            RankStarDef ins = new RankStarDef();
            ins.Read(buf);

            // A record with lv 0 is still read, which keeps the cursor aligned, but it is not
            // stored.
            if (ins.lv == 0)
                continue;

            // Add throws on a repeated lv.
            _dic.Add(ins.lv, ins);
        }
    }

    /// <summary>
    /// Returns null for an unknown level.
    /// </summary>
    public static RankStarDef GetRankConf(int lv)
    {
        RankStarDef ins;
        _dic.TryGetValue(lv, out ins);
        return ins;
    }
}
