/** 活动配置表 */

using System.Collections.Generic;

/// <summary>
/// Decodes a compressed binary table of activity definitions and indexes it three ways: by id, by
/// type, and by avatar reward id. Parse must run before any lookup, because every lookup reads the
/// static dictionaries that Parse rebuilds. Calling Parse again replaces all three indexes.
/// </summary>
public class ActivityConfig 
{
    private static Dictionary<uint, ActivityDef> _dic;
    private static Dictionary<uint, List<ActivityDef>> _typeDic;
    private static Dictionary<uint, ActivityDef> _avatarRewardDic;   // KEY是AVATARID

    public static void Parse(byte[] bytes)
    {
        _dic = new Dictionary<uint, ActivityDef>();
        _typeDic = new Dictionary<uint, List<ActivityDef>>();
        _avatarRewardDic = new Dictionary<uint, ActivityDef>();

        ByteArray buf = new ByteArray();
        buf.WriteBytes(bytes, 0);
        buf.UnCompress();

        uint count = buf.ReadUnsignedInt();
        // Every record is read, even one that is later skipped, so the buffer stays in step with
        // the next record.
        for (uint i = 0; i < count; ++i)
        {
            ActivityDef ins = new ActivityDef();
            ins.Read(buf);

            // Records with id 0 go into no index.
            if (ins.id == 0)
                continue;

            // Dictionary.Add throws on a duplicate id, which stops the rest of the parse.
            _dic.Add(ins.id, ins);

            List<ActivityDef> list;
            if (_typeDic.TryGetValue(ins.type, out list))
            {
                list.Add(ins);
            }
            else
            {
                list = new List<ActivityDef>();
                list.Add(ins);
                _typeDic.Add(ins.type, list);
            }

            if (ins.rewardIsAvatar)
            {
                // Keyed by the reward value, so two activities rewarding the same avatar make Add
                // throw.
                _avatarRewardDic.Add(ins.reward, ins);
            }
        }
    }

    public static ActivityDef GetDef(uint id)
    {
        ActivityDef ins;
        _dic.TryGetValue(id, out ins);
        return ins;
    }

    /// <summary>
    /// Returns the stored list itself when the type exists. An unknown type gets a fresh empty list
    /// that is not stored.
    /// </summary>
    public static List<ActivityDef> GetActivityList(uint type)
    {
        List<ActivityDef> list;
        _typeDic.TryGetValue(type, out list);
        if (list == null)
            list = new List<ActivityDef>();
        return list;
    }

    public static ActivityDef GetDefByAvatarReward(uint avatarID)
    {
        ActivityDef ins;
        _avatarRewardDic.TryGetValue(avatarID, out ins);
        return ins;
    }

    /// <summary>
    /// True for any avatar id that some parsed activity gives as its reward.
    /// </summary>
    public static bool IsActivityGet(uint avatarID)
    {
        return _avatarRewardDic.ContainsKey(avatarID);
    }

    
}
