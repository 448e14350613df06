/*
 * Turns three kinds of server rank list entries into one card type and maps a score to a title
 * name. Each create overload copies the fields its list carries and leaves the rest at defaults,
 * with isFans and isGameRankData telling the kinds apart. GlobalRankDict builds, once on first
 * lookup, one list per kind of levels ordered by upgrade exp from highest to lowest, and
 * getAnimalName walks that list.
 */
using System.Collections.Generic;
using System.Linq;
using System;

public class GlobalRankCardData
{
    public ulong id;
    public bool isFans;
    public int rank;
    public uint avatar;
    public string photo;
    public string userName;
    public uint score;
    public uint incFans;
    public string animal;
    public uint totalFans;
    public bool isFollowed;
    public uint currentRankLv;
    public uint currentRankScore;
    public uint totalRankLv;
    public uint totalRankScore;
    public bool isGameRankData; //是否展示全局排行细节数据

    public static GlobalRankCardData create(int rank, usercmd.RetScoreNumRankList.ScoreUser user, bool isShowAnimal = true)
    {
        var ret = new GlobalRankCardData();
        ret.isFans = false;
        ret.id = user.Id;
        ret.rank = rank;
        ret.avatar = user.Icon;
        ret.photo = user.PassIcon;
        ret.userName = user.Account;
        ret.score = user.Score;
        // The title is looked up only when isShowAnimal is true; otherwise it is empty.
        ret.animal = isShowAnimal ? GlobalRankDict.getAnimalName(user.Kind, user.Score) : string.Empty;
        ret.isFollowed = user.IsFollow;
        return ret;
    }

    public static GlobalRankCardData create(int rank, usercmd.RetFansNumRankList.FansUser user)
    {
        var ret = new GlobalRankCardData();
        ret.isFans = true;
        ret.id = user.Id;
        ret.rank = rank;
        ret.avatar = user.Icon;
        ret.photo = user.PassIcon;
        ret.userName = user.Account;
        ret.incFans = user.IncFanNum;
        ret.totalFans = user.AllFanNum;
        ret.isFollowed = user.IsFollow;

        return ret;
    }

    public static GlobalRankCardData create(int rank, usercmd.RetGLevelRankList.LevelUser user)
    {
        var ret = new GlobalRankCardData();
        ret.isFans = false;
        ret.isGameRankData = true;
        ret.id = user.Id;
        ret.rank = rank;
        ret.avatar = user.Icon;
        ret.photo = user.PassIcon;
        ret.userName = user.Account;
        ret.currentRankLv = user.Level;
        ret.currentRankScore = user.Stars;
        ret.totalRankLv = user.MaxLevel;
        ret.totalRankScore = user.MaxStars;
        ret.isFollowed = user.IsFollow;

        return ret;
    }
}

//猎杀排行榜——>根据猎杀值返回——>对应猎杀称号——>图标列表
public class GlobalRankDict
{
    public static readonly Dictionary<uint, List<ExpName>> exp2name = new Dictionary<uint, List<ExpName>>();
    private static bool _hasInit = false;
    public static void init()
    {
        if (_hasInit) {
           return;
        }

        // The flag is set before parsing, so later calls return at once; parseAType uses
        // Dictionary.Add and throws if a kind key is already present.
        _hasInit = true;

        var dict = LevelConfig.getMainDict();
        foreach (var pair in dict)
        {
            parseAType(pair.Key, pair.Value);
        }
    }

	public struct ExpName{
		public uint exp;
		public string name;
	}
    
    public static void parseAType(uint k, Dictionary<uint, LevelDef> levelDict)
    {
        var list = levelDict
            .Select(pair => new ExpName {
                exp = pair.Value.upgradeExp,   name = pair.Value.name
            })
            .ToList();

        list.Sort((a, b) => {
            if (a.exp < b.exp) {
                return -1;
            } else if (a.exp > b.exp) {
                return 1;
            }
            return 0;
        });
        // Sorting ascending and then reversing leaves the list from highest exp to lowest; entries
        // with equal exp keep no fixed order.
        list.Reverse();

        exp2name.Add(k, list);
    }


    //根据exp获得对应的name
    public static string getAnimalName(uint kind, uint exp)
    {
        init();

        if (exp2name.ContainsKey (kind)) {
			List<ExpName> list = exp2name[kind];
			// Returns the name of the entry with the smallest exp still at or above the given exp,
			// or the highest entry when exp exceeds them all. With exps 100, 50 and 0: exp 70
			// gives the 100 entry, exp 50 gives the 50 entry, and exp 200 gives the 100 entry.
			ExpName last = list [0];
			foreach (var cur in list) {
				if (exp > cur.exp) {
					return last.name;
				}
				last = cur;
			}
			return last.name;
		}
		// Unknown kinds give an empty name.
		return string.Empty;
    }
}
