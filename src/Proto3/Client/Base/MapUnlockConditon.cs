/*
 * Decides, from config and the player's achievement list, whether a map selector entry is
 * unlocked. MapUnlockConfig supplies index lists per selector, LoginManager.achlistList holds the
 * stored value for each index, and LevelConfig turns a map id plus a value into a level
 * definition. A map unlocks when some stored value on the previous selector's map reaches the
 * level of any configured threshold. The first selector is always open. TestData replaces
 * achlistList with a fixed ten-entry list.
 */
using System.Collections.Generic;
using UnityEngine;
public class MapUnlockConditon
{
    private static Dictionary<MapSelectorType, List<int>> unlockAchieveList = new Dictionary<MapSelectorType, List<int>>();
    public static void Setup()
    {
        
    }

	//根据mapToggle获取条件决定的成就类型
    public static bool GetToggleUnlockable(MapSelectorType mapSelectorType)
    {
        return GetMapUnlockable(mapSelectorType);
    }

	//获取应该显示的最大成就类型，mapToggle类型；
    public static uint GetMaxAchieveTypeId(MapSelectorType mapSelectorType)
    {
        // Returns the largest stored value among the selector's icon indexes, which is a value and
        // not an id, or 0 when the list is empty. Every index must lie inside achlistList.
        List<int> list = GetMapAchieveTypeListByToggle(mapSelectorType);
        uint maxAchieveTypeId = 0;
		//获取当前地图可能的最大xp
        for(int i=0;i<list.Count;i++)
        {
            int achieveTypeId = list[i];
            uint xp = LoginManager.achlistList[achieveTypeId];
            if(xp>maxAchieveTypeId)
            {
                maxAchieveTypeId = xp;
            }
        }
        return maxAchieveTypeId;

    }

    private static List<int> GetMapAchieveTypeListByToggle(MapSelectorType mapSelectorType)
    {
        MapUnlockDef mapUnlockDef = MapUnlockConfig.GetMapUnlockDef((int)mapSelectorType);
        return mapUnlockDef.iconAchieveIndexList;
    }
    public static bool GetMapUnlockable(MapSelectorType mapSelectorType)
    {
        if(mapSelectorType == MapSelectorType.JUNGLE)
        {
            return true;
        }
        // Conditions come from the previous selector's config and from that selector's map id in
        // unlimited-time mode, so each map is unlocked by progress on the one before it.
        MapUnlockDef mapUnlockDef = MapUnlockConfig.GetMapUnlockDef((int)mapSelectorType - 1);
        int tagetMapSelectorType = (int)mapSelectorType;
        List<int> mapAchieveIdList = mapUnlockDef.mapAchieveIndexList;
        uint mapId = GameConfig.GetMapId((int)mapSelectorType - 1, BattleModeType.UNLIMIT_TIME);
        //依次取各地图的数据,检查是否有达到条件的。
        for (int i = 0; i < mapAchieveIdList.Count; i++)
        {
            int achieveIndex = mapAchieveIdList[i];
            // Indexes past the end of the stored list are skipped rather than failing.
            if (LoginManager.achlistList.Count <= achieveIndex)
            {
                continue;
            }
            //成就值
            uint achieveValue = LoginManager.achlistList[achieveIndex];
            // The value is unsigned, so this skips only zero, meaning an entry with no progress.
            if (achieveValue <= 0)
            {
                continue;
            }
            LevelDef levelDef=LevelConfig.GetDefByMapID(mapId, achieveValue);
            if(levelDef==null)
            {
                UnityEngine.Debug.LogWarning("can not find currentAchieveId " + achieveValue);
                continue;
            } 
            uint currentLevel = levelDef.level;
            List<int> achieveLevelList = mapUnlockDef.unlockConditonList;
            // Meeting any one threshold is enough. For example, thresholds resolving to levels 5
            // and 8 with a current level of 6 return true on the first. Each threshold lookup must
            // find a definition.
            for (int j = 0; j < achieveLevelList.Count; j++)
            {
                int levelValue = achieveLevelList[j];
                uint level = LevelConfig.GetDefByMapID(mapId, (uint)levelValue).level;
                if (currentLevel >= level)
                {
                    return true;
                }
            }
        }

        return false;
    }
    public static void TestData()
    {
        // Overwrites the login achievement list entirely.
        LoginManager.achlistList = new List<uint>();
        LoginManager.achlistList.Add(9);
        LoginManager.achlistList.Add(1008);
        LoginManager.achlistList.Add(1109);
        LoginManager.achlistList.Add(10);
        LoginManager.achlistList.Add(1008);
        LoginManager.achlistList.Add(1108);
        LoginManager.achlistList.Add(10);
        LoginManager.achlistList.Add(1008);
        LoginManager.achlistList.Add(1108);
        LoginManager.achlistList.Add(1210);

    }
}
