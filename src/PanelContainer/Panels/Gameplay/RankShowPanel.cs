/*
 * Shows one rank card built from a RankShowInfo and lets the player flip between the current rank
 * (index 0) and the next one (index 1). OnInit caches the child widgets and wires the buttons.
 * OnShow stores the info and its original score, then draws page 0. ShowRank clears every star and
 * looks up the config for Level plus index, capped at 51. SetRankView then either lights separate
 * stars for ranks of up to five stars, or shows one star with an "x" count for higher ranks.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankShowPanel : AppModule
{
    private Button closeBtn;  // 关闭按钮
    private Button helpIcon;  //帮助按钮
    private RankShowInfo info;
    private Text TitleTxt;//标题
    private Text PanelTitleTxt; // Panel 标题 ：我的段位的段位
    private List<Transform> startList; // 5颗星星
    private Text startNumTxt; // 星star
    private Transform Stars;  // 星星父节点
    private Button leftBtn; // 左切换键
    private Button rightBtn; // 右切换键
    private int index = 0; // 段位位置
    /// <summary>
    /// With ShowNext stopping at MAX-1, index stays within 0 and 1, so only the current and next
    /// rank can be shown.
    /// </summary>
    private int MAX = 2; // 段位最大数
    private Text RewardTxt;
    /// <summary>
    /// Score as it was when the panel opened; ShowRank writes over info.Scores while paging and
    /// restores it from here.
    /// </summary>
    private uint O_Score;

    private Image icon;
    protected override void OnInit()
    {

        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(Hide);

       
        helpIcon = transform.FindChild("helpIcon").GetComponent<Button>();
        helpIcon.onClick.AddListener(ShowRankDesc);
        TitleTxt = transform.FindChild("Title").GetComponent<Text>();
        startNumTxt = transform.FindChild("Title/Stars/startNumTxt").GetComponent<Text>();
        Stars = transform.FindChild("Title/Stars");
        RewardTxt = transform.FindChild("RewardTxt").GetComponent<Text>();

        PanelTitleTxt = transform.FindChild("PanelTitle/Text").GetComponent<Text>();

        startList = new List<Transform>();
        // Five slots, STAR_0 to STAR_4, each starting with its lit image hidden.
        for (int i = 0; i < 5; i++)
        {
            Transform t = transform.FindChild("Title/Stars/STAR_" + i);
            t.FindChild("image").gameObject.SetActive(false);
            startList.Add(t);
        }
        leftBtn = transform.FindChild("leftBtn").GetComponent<Button>();
        rightBtn = transform.FindChild("rightBtn").GetComponent<Button>();

        leftBtn.onClick.AddListener(ShowPrev);
        rightBtn.onClick.AddListener(ShowNext);

        icon = transform.FindChild("Title/Icon").GetComponent<Image>();
    }

    protected override void OnShow()
    {
        index = 0;
        startNumTxt.gameObject.SetActive(false);
      
        // With no data nothing is drawn, and info keeps whatever an earlier show left in it.
        if (data == null) return;
        info = data as RankShowInfo;
        O_Score = info.Scores;
        ShowRank();
    }
    private void ShowRankDesc()
    {
        // Passes the same info object, so on page 1 the description panel may receive the adjusted
        // score.
        ModuleManager.Show(ModuleType.RANK_DESC_PANEL, info);
    }
    private void ShowRank()
    {
        ResetStars();
  
        if (index == 0)
        {
            PanelTitleTxt.text = "当前段位";
            // Returning to page 0 undoes the +1 that page 1 may have applied.
            info.Scores = O_Score;
        }
        else
        {
            PanelTitleTxt.text = "下个段位";
        }
        // For example, Level 10 on page 1 looks up config 11; any sum above 51 is clamped to 51.
        int States = (int)info.Level + index;
        if (States > 51) States = 51;
        RankStarDef conf = ConfigManager.GetRankConf(States);
        
        // A next rank with more than five stars shows a count of O_Score + 1. A next rank with
        // five or fewer stars lights as many stars as the current score.
        if (conf != null && conf.Star > 5 && index > 0)
        { 
            info.Scores = O_Score + 1;
        }
        SetRankView(conf);
    }

    private void SetRankView(RankStarDef def)
    {
        int startX = 0;
        int offsetX = 64;
        if (def == null) return;
        TitleTxt.text = def.name;
        int num = def.Star;
        TitleTxt.text = def.name;

        Transform t = null;
        Transform t1 = null;
        if (num <= 5)
        {
            for (int i = 0; i < num; i++)
            {
                // 段位等级
                t = startList[i];
                t.gameObject.SetActive(true);
        
            }
            // 默认点亮的星数
            for (int i = 0; i < info.Scores; i++)
            {

                // Lights the first info.Scores slots among those just activated.
                t1 = startList[i];
                t1.FindChild("image").gameObject.SetActive(true);
            }
            startNumTxt.gameObject.SetActive(false);
            // Centres a row of num stars with integer math: num 3 gives (5-3)*44/2 = 44 units to
            // the right of startX.
            Stars.transform.localPosition = new Vector3(startX + (5 - num) * 44 / 2, Stars.transform.localPosition.y);
        }
        else
        {
            // 段位等级
            t = startList[0];
            t.gameObject.SetActive(true);
            t.FindChild("image").gameObject.SetActive(true);
            startNumTxt.gameObject.SetActive(true);
            startNumTxt.text = "x" + info.Scores;
            // Single-star layout sits at a fixed 3*64/2 = 96.
            Stars.transform.localPosition = new Vector3(startX + 3 * offsetX / 2, Stars.transform.localPosition.y);
        }

        RewardTxt.text = "达到该段位后，赛季结算时可获得 <color='#008200'>" + def.GetRewardString() +"</color>";
        // The rank icon sprite is picked by the config's index under RankIcons.
        icon.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.COMMON, AssetPathUtil.GetUI("RankIcons/"+def.index));
 
    }

    /// <summary>
    /// Clears both the slot and its lit image, so switching pages never leaves stars from the
    /// previous rank.
    /// </summary>
    private void ResetStars()
    {
        foreach (var t in startList)
        {
            t.FindChild("image").gameObject.SetActive(false);
            t.gameObject.SetActive(false);
        }
    }

    private void ShowPrev()
    {
        if (index == 0) return;
        --index;
        ShowRank();
    }
    private void ShowNext()
    {
        if (index >= MAX-1) return;
        ++index;
        ShowRank();
    }

    protected override void OnHide()
    {
        
    }

    protected override void OnDestroy()
    {
        if (startList != null)
        {
            startList.Clear();
            startList = null;
        }
    }
}

public class RankShowInfo
{
    public RankShowInfo(uint level, uint scores)
    {
        Level = level;
        Scores = scores;
    }
    public uint Level;
    public uint Scores;
}
