/*
 * Reads per-battle-mode ranking tables from XML into a static dictionary keyed by the mode
 * attribute, with one list of RankDef rows per mode in document order. Parse must run first.
 * Switch then picks the list that GetRankDefByScore scans by score. The two award getters ignore
 * Switch and always scan the UNLIMIT_TIME or LIMIT_TIME list by rank.
 */
using System.Collections.Generic;
using System.Xml;

public class RankConfig
{
	private static Dictionary<int, List<RankDef>> _modeDic;

	private static List<RankDef> _currList;

	public static void Parse(XmlNode node)
	{
		_modeDic = new Dictionary<int, List<RankDef>>();
		foreach (XmlElement battleElement in node.SelectNodes("battle"))
		{
			List<RankDef> list = new List<RankDef>();
			foreach (XmlElement xmlElement in battleElement.SelectNodes("item"))
			{
				RankDef rankDef = new RankDef();
				rankDef.id = uint.Parse(xmlElement.GetAttribute("id"));
				rankDef.scoreStart = uint.Parse(xmlElement.GetAttribute("scoreStart"));
				rankDef.scoreEnd = uint.Parse(xmlElement.GetAttribute("scoreEnd"));
				rankDef.rankStart = uint.Parse(xmlElement.GetAttribute("rankStart"));
				rankDef.rankEnd = uint.Parse(xmlElement.GetAttribute("rankEnd"));
				rankDef.itemID = uint.Parse(xmlElement.GetAttribute("itemID"));
				rankDef.num = uint.Parse(xmlElement.GetAttribute("num"));
				list.Add(rankDef);
			}
			// A repeated mode value throws from Dictionary.Add.
			_modeDic.Add(int.Parse(battleElement.GetAttribute("mode")), list);
		}
	}

	public static void Switch(int battleMode)
	{
		// A mode that was never parsed throws KeyNotFoundException and leaves the current list
		// unchanged.
		_currList = _modeDic[battleMode];
	}

	public static RankDef GetRankDefByScore(uint score)
	{
		foreach (RankDef rankDef in _currList)
		{
			// Both bounds are inclusive and the first matching row wins; with rows 0–99 and
			// 100–199, a score of 100 returns the second.
			if (score >= rankDef.scoreStart && score <= rankDef.scoreEnd)
			{
				return rankDef;
			}
		}
		// Null means no row covers the score.
		return null;
	}

	public static void getEndlessAward(uint rank, out uint awardNum, out uint awardType)
	{
		GetAward(_modeDic[BattleModeType.UNLIMIT_TIME], rank, out awardNum, out awardType);
	}

	public static void getTimedAward(uint rank, out uint awardNum, out uint awardType)
	{
		GetAward(_modeDic[BattleModeType.LIMIT_TIME], rank, out awardNum, out awardType);
	}

	private static void GetAward(List<RankDef> list, uint rank, out uint awardNum, out uint awardType)
	{
		// Both outputs stay 0 when no rank range matches.
		awardNum = 0u;
		awardType = 0u;
		foreach (RankDef rankDef in list)
		{
			if (rank >= rankDef.rankStart && rank <= rankDef.rankEnd)
			{
				awardNum = rankDef.num;
				awardType = rankDef.itemID;
				return;
			}
		}
	}
}
