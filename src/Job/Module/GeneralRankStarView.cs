/*
 * Shows a rank badge. Awake caches the child objects once and must run before Show. Show reads the
 * rank config for a level, enables one of 11 icons, and sets up to five star slots. For the top
 * rank it shows a score counter instead of stars.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GeneralRankStarView : MonoBehaviour
{
    private readonly int maxRankCount = 11;
    private readonly int maxRankStarCount = 5;

    private Text rankName;
    private List<LoginRankStarView> rankStarViewList;
    private List<GameObject> rankIconList;
    private GameObject maxRankStar;
    private Text maxRankStarText;

    void Awake()
    {
        rankName = transform.FindChild("RankName").GetComponent<Text>();

        rankStarViewList = new List<LoginRankStarView>();
        for (int i = 0; i < maxRankStarCount; i++)
        {
            // Star slots are named from RankStar1, while icons below start at RankIcon0.
            LoginRankStarView view = transform.FindChild("Content/RankStar" + (i + 1)).gameObject.AddComponent<LoginRankStarView>();
            rankStarViewList.Add(view);
        }

        rankIconList = new List<GameObject>();
        for (int i = 0; i < maxRankCount; i++)
        {
            rankIconList.Add(transform.FindChild("Content/RankIcon" + i).gameObject);
        }

        maxRankStar = transform.FindChild("Content/MaxRankStar").gameObject;
        maxRankStarText = maxRankStar.GetComponentInChildren<Text>();
    }

    public void Show(int rankLv, int rankScore)
    {
        gameObject.SetActive(true);

        // rankLv must exist in the config, because its fields are read without a check.
        RankStarDef rankConf = ConfigManager.GetRankConf(rankLv);
        rankName.text = rankConf.name;

        for (int i = 0; i < rankIconList.Count; i++)
        {
            // rankConf.index is 1-based: index 3 enables RankIcon2 and disables the rest.
            rankIconList[i].SetActive(i == rankConf.index - 1);
        }

        // An index of 11 or more counts as the top rank; there, all star slots hide and the
        // counter shows.
        bool isMaxRank = rankConf.index >= maxRankCount;
        for (int i = 0; i < rankStarViewList.Count; i++)
        {
            LoginRankStarView view = rankStarViewList[i];
            // Slot i is shown when the rank has at least i+1 stars, and it receives true when the
            // score is below i+1. With Star 3 and score 1, slot 0 gets false, slots 1 and 2 get
            // true, and slots 3 and 4 are hidden.
            if (!isMaxRank && rankConf.Star >= i + 1)
                view.Show(rankScore < i + 1);
            else
                view.Hide();
        }

        maxRankStar.SetActive(isMaxRank);
        // The counter text is set on every call, even while the counter is hidden.
        maxRankStarText.text = "x " + rankScore;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
