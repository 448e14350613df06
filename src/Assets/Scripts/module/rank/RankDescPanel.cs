/*
 * Fills a rules text for the rank level passed in as RankShowInfo data. It replaces placeholders
 * in defaultTxt with values from ConfigManager's rank config, and shows an error message instead
 * when the level has no config.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Utils;

/// <summary>
/// 排位升星规则
/// </summary>
public class RankDescPanel : AppModule
{
    private Button closeBtn;

    private RankShowInfo info;

    private Text mainTxt;

    protected override void OnInit()
    {
        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();

        closeBtn.onClick.AddListener(Hide);

        mainTxt = transform.FindChild("Text").GetComponent<Text>();

    }

    /// <summary>
    /// Template whose $1 to $5 placeholders are replaced in OnShow; the rest is fixed text.
    /// </summary>
    private string defaultTxt = "<size=25>当前段位（$1）升降星规则\n\n</size>" +
        "1、在任意地图的限时模式中，排名在前$2名，加1星；未达到前$3名，减1星\n" +
        "2、在团队模式中，队伍排名前$4名，加1星；未达到前$5名，减1星\n\n" +
        "<size=25>赛季结算\n\n</size>" +
        "1、每个月1号零点进行赛季结算，按照段位会给予对应的段位奖章和小蘑菇、小浆果奖励\n" +
        "2、新赛季的初始阶段会根据上赛季的表现进行重置，前一个赛季段位越高，则新赛季的重置段位就越高";

    protected override void OnShow()
    {
        
       info = data as RankShowInfo;

       RankStarDef rankStarConf = ConfigManager.GetRankConf((int)info.Level);
       
        if (rankStarConf == null)
       {
               mainTxt.text = "段位数据出错，请重试！";
               return;
       }

       var str = defaultTxt;

       str = str.Replace("$0", rankStarConf.GetRewardString());

       str = str.Replace("$1", rankStarConf.name);

       // Rise lines are shown minus one, so a riseLine of 4 reads as top 3; lose lines are shown
       // as stored.
       str = str.Replace("$2", (rankStarConf.riseLine - 1).ToString());

       str = str.Replace("$3", (rankStarConf.loseLine).ToString());

       str = str.Replace("$4", (rankStarConf.teamRiseLine - 1).ToString());

       str = str.Replace("$5", (rankStarConf.teamLoseLine).ToString());

       mainTxt.text = str;

    }

    protected override void OnHide()
    {
        
    }

    protected override void OnDestroy()
    {
        
    }
}
