/** 每日任务配置表 */

using System.Collections.Generic;

/// <summary>
/// Daily task tables from the compressed Daily binary, handled the same way as ActivityConfig.
/// </summary>
public class DailyConfig 
{
    private static Dictionary<uint, DailyDef> _dic;
    private static Dictionary<uint, List<DailyDef>> _typeDic;

    public static void Parse(byte[] bytes)
    {
        _dic = new Dictionary<uint, DailyDef>();
        _typeDic = new Dictionary<uint, List<DailyDef>>();

        ByteArray buf = new ByteArray();
        buf.WriteBytes(bytes, 0);
        buf.UnCompress();

        uint count = buf.ReadUnsignedInt();
        for (uint i = 0; i < count; ++i)
        {
            DailyDef ins = new DailyDef();
            ins.Read(buf);

            // Rows with id 0 are skipped. A duplicate id makes Add throw.
            if (ins.id == 0)
                continue;

            _dic.Add(ins.id, ins);

            List<DailyDef> list;
            // Grouped by type cast to uint. GetTaskList must look up with the same cast of the
            // enum.
            if (_typeDic.TryGetValue((uint)ins.type, out list))
            {
                list.Add(ins);
            }
            else
            {
                list = new List<DailyDef>();
                list.Add(ins);
                _typeDic.Add((uint)ins.type, list);
            }
        }
    }

    public static DailyDef GetDef(uint id)
    {
        DailyDef ins;
        _dic.TryGetValue(id, out ins);
        return ins;
    }

    /// <summary>
    /// Unknown types get a new empty list. A known type returns the stored list itself.
    /// </summary>
    public static List<DailyDef> GetTaskList(DailyDef.EnumTaskType type)
    {
        List<DailyDef> list;
        _typeDic.TryGetValue((uint)type, out list);
        if (list == null)
            list = new List<DailyDef>();
        return list;
    }
}
