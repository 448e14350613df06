using System.Collections.Generic;

/// <summary>
/// Holds one day's sign-in reward: one item id and count, parallel id and count lists for
/// consecutive sign-in rewards, and flags marking days 7 and 14.
/// </summary>
public class DayRewardConf
{
    public int rewardId;
    public int rewardCount;
    public List<int> rewardIdList;      // 连续签到奖励
    public List<int> rewardCountList;
    public bool isDay7;
    public bool isDay14;
}
