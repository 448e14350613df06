using System.Collections.Generic;

/// <summary>
/// Holds one map theme's unlock entry from MapUnlockConfig; the three lists come from
/// comma-separated integer attributes.
/// </summary>
public class MapUnlockDef
{
    public int mapSelectorTypeIndex;
    public string uiTabName;
    public string bgName;
    public string title;
    public string lockTips;
    public List<int> unlockConditonList;     // 本主题达到这些动物即解锁下一主题
    public List<int> mapAchieveIndexList;
    public List<int> iconAchieveIndexList;
}
