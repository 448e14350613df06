/*
 * Parses day elements under a config root into a reward entry per day number. GetDayRewardConf
 * then finds the entry by day of month alone. Setup must run first, and each call rebuilds the
 * table.
 */
using System.Collections.Generic;
using System.Xml;

public class SignConfig : SingletonInstance<SignConfig>
{
    private Dictionary<int, DayRewardConf> _dayDic;

    public void Setup(string xml)
    {
        _dayDic = new Dictionary<int, DayRewardConf>();

        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        foreach (XmlElement element in doc.SelectSingleNode("config").SelectNodes("day"))
        {
            int day = int.Parse(element.GetAttribute("id"));
            // "2001-5" gives reward id 2001 and count 5; a value without '-' throws.
            string[] reward = element.GetAttribute("reward").Split('-');

            DayRewardConf conf = new DayRewardConf();
            conf.rewardId = int.Parse(reward[0]);
            conf.rewardCount = int.Parse(reward[1]);
            conf.isDay7 = day == 7;
            conf.isDay14 = day == 14;
            conf.rewardIdList = new List<int>();
            conf.rewardCountList = new List<int>();
            // "2001-1|2002-3" fills both lists in step. Pieces without '-' are skipped, so an
            // empty attribute leaves both lists empty.
            foreach (string item in element.GetAttribute("continue").Split('|'))
            {
                string[] pair = item.Split('-');
                if (pair.Length > 1)
                {
                    conf.rewardIdList.Add(int.Parse(pair[0]));
                    conf.rewardCountList.Add(int.Parse(pair[1]));
                }
            }
            // A repeated day id makes Add throw.
            _dayDic.Add(day, conf);
        }
    }

    // 每月的签到奖励相同，按日取
    public DayRewardConf GetDayRewardConf(int year, int month, int day)
    {
        // The indexer throws for a day not in the config, for example 31 when only 30 days are
        // defined.
        return _dayDic[day];
    }
}
