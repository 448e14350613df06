/*
 * Shows the player's rank emblem, name and up to five stars, animating the change from the rank
 * cached in LoginManager to the rank passed to Show. Show draws the old star state and schedules
 * TweenStar through SetTimeout. TweenStar queues the stars that change, TweenNextStar animates
 * them one at a time every 0.3s, and RefreshStarView redraws the final state, but only when the
 * level changed. These steps share playerRankLv, playerRankScore, lv, score and truelyScore, and
 * both Hide and onHide clear all three pending timers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

class LoginRankView:MonoBehaviour
{
    private Text rankName;
    private Text rankScoreTestTxt;
    private List<RankStarView> rankStarViewList;

    private List<GameObject> rankIconList;


    private RectTransform rankViewRect;

    /// <summary>
    /// This matches the eleven children RankIcon0 to RankIcon10; a rank whose index reaches this
    /// value is the top rank and shows a counter instead of stars.
    /// </summary>
    private readonly int maxRankCount = 11;
    private readonly int maxRankStarCount = 5;

    private RankStarDef rankConf;
    private int score;
    private int lv;

	private int playerRankLv;
	private int playerRankScore;
    private int truelyScore;

    private List<RankStarView> needPlayRankStarViewList;

    private GameObject maxRankStar;
    private Text maxRankStarText;
    private readonly string winTips = "恭喜你，段位提升了！";
    private readonly string loseTips = "很遗憾，段位下降了！";
    private readonly string drawTips = "再接再厉！";
	protected virtual void Awake()
	{
		rankStarViewList = new List<RankStarView>();
		for (int i = 0; i < maxRankStarCount; i ++) {
			GameObject item = transform.Find ("Content/RankStar" + (i + 1)).gameObject;
			// A RankStarView is added at run time to each child RankStar1 to RankStar5, with index
			// 1 to 5.
			var classScript = item.AddComponent <RankStarView> ();
			classScript.index = i + 1;
			rankStarViewList.Add (classScript);
		}

		rankName = transform.Find("RankName").GetComponent<Text>();
		rankScoreTestTxt = transform.Find("rankScoreTxt").GetComponent<Text>();
        maxRankStar = transform.FindChild("Content/MaxRankStar").gameObject;
        maxRankStarText = maxRankStar.GetComponentInChildren<Text>();
        rankIconList = new List<GameObject>();
        for (int i = 0;i < maxRankCount;i ++)
        {
            GameObject iconItem = transform.Find("Content/RankIcon" + i).gameObject;
            rankIconList.Add(iconItem);
        }
		rankViewRect = transform.GetComponent<RectTransform>();
        needPlayRankStarViewList = new List<RankStarView>();
        maxRankStar.SetActive(false);
	}
    void onHide(GameObject go)
    {
        rankViewRect.localScale = Vector2.zero;
        SetTimeout.Clear(TweenStar);
        SetTimeout.Clear(TweenNextStar);
        SetTimeout.Clear(RefreshStarView);
    }

	public void Hide(){
		gameObject.SetActive (false);
        SetTimeout.Clear(TweenStar);
        SetTimeout.Clear(TweenNextStar);
        SetTimeout.Clear(RefreshStarView);
	}
	
	public virtual void Show(int lv ,int score, int hideScore = 0)
	{
		gameObject.SetActive (true);

        playerRankLv = (int)LoginManager.playerRankLv;//玩家缓存数据中的当前段位
        playerRankScore = (int)LoginManager.playerRankScore;

        rankScoreTestTxt.text = string.Empty;
        rankScoreTestTxt.gameObject.SetActive(false);
        truelyScore = score;
        this.score = score;
		this.lv = lv;


        // On a level change, one side of the star comparison is zeroed. Rising from level 2 with 4
        // stars to level 3 with 1 star treats the old score as 0, so star 1 lights by animation.
        // Falling zeroes the new score, so the old stars go out first.
        if (playerRankLv < lv)//段位提升时,先把星星置为空.然后再点亮
        {
            playerRankScore = 0;
        }
        else if (playerRankLv > lv)//段位降低的时候,先把星星点亮
        {
            this.score = 0;
        }

        rankViewRect.localScale = Vector2.one;

		rankConf = ConfigManager.GetRankConf (lv);

        for (int i = 0; i < rankIconList.Count; i++)
        {
            GameObject rankIcon = rankIconList[i];
            rankIcon.SetActive(false);
        }
        // rankConf.index starts at 1, so index 1 lights RankIcon0.
        rankIconList[rankConf.index - 1].SetActive(true);

		rankName.text = rankConf.name;

		if (rankConf.index >= maxRankCount) {
            for (int i = 0; i < rankStarViewList.Count; i ++) {
				RankStarView item = rankStarViewList [i];
                item.Hide();
			}
            maxRankStar.SetActive(true);
            // truelyScore is used because this.score may have been zeroed above on a level drop.
            maxRankStarText.text = "x " + truelyScore;
		} else {
			for (int i = 0; i < rankStarViewList.Count; i ++) {
				RankStarView item = rankStarViewList [i];
				if (rankConf.Star >= i+1) {
					if (playerRankScore >= i + 1) {
                        item.Show(false);
					} else {
						item.Show (true);
					}
				} else {
					item.Hide ();
				}
			}
            SetTimeout.Start(TweenStar, 0.8f, true);
            maxRankStar.SetActive(false);
        }
		// score here is the parameter, not this.score, so the cache receives the real new score
		// for the next comparison.
		LoginManager.playerRankLv = (uint)lv;
		LoginManager.playerRankScore = (uint)score;
	}
    void TweenStar()
    {
        needPlayRankStarViewList.Clear();
        for (int i = 0;i < rankStarViewList.Count;i ++)
        {
            RankStarView rankStarView = rankStarViewList[i];
            if (rankConf.Star >= i + 1)
            {
                // Example with five stars: old 1 and new 3 queue stars 2 and 3. Old 4 and new 2
                // queue stars 4 and 3 after the reversal below, so stars go out from the highest.
                // Equal scores queue nothing.
                if (playerRankScore < score)//段位升级
                {
                    if (playerRankScore < i + 1 && score >= i + 1)
                    {
                        needPlayRankStarViewList.Add(rankStarView);
                    }
                }
                else if (playerRankScore > score)//段位降级
                {
                    if (playerRankScore >= i + 1 && i + 1 > score)
                    {
                        needPlayRankStarViewList.Add(rankStarView);
                    }
                }
            }
        }
        int count = needPlayRankStarViewList.Count;
        if (playerRankScore > score)
        {
            needPlayRankStarViewList.Reverse();
 
        }
        TweenNextStar();
    }
    void TweenNextStar()
    {
        // This is recomputed on each call from the shared fields, which stay fixed while the queue
        // drains.
        bool isLevelUp = playerRankScore < score;
        if (needPlayRankStarViewList.Count > 0)
        {
            RankStarView rankStarView = needPlayRankStarViewList[0];
            needPlayRankStarViewList.RemoveAt(0);
            if (isLevelUp)
            {
                rankStarView.LevelUp();
            }
            else
            {
                rankStarView.LevelDown();
            }
        }
        if (needPlayRankStarViewList.Count > 0)
        {
            // Each call animates one star and reschedules itself, so the queue empties at one star
            // per 0.3s before the final refresh.
            SetTimeout.Start(TweenNextStar, 0.3f, true);
        }
        else
        {
            SetTimeout.Start(RefreshStarView, 0.4f, true);
        }
    }
    void RefreshStarView()
    {
        // After a drop from level 3 with 2 stars to level 2 with 4, the animation only clears
        // stars 1 and 2, so this redraw lights stars 1 to 4 from truelyScore.
        if (playerRankLv != lv)
        {
            for (int i = 0; i < rankStarViewList.Count; i++)
            {
                RankStarView item = rankStarViewList[i];
                if (rankConf.Star >= i + 1)
                {
                    if (truelyScore >= i + 1)
                    {
                        item.Show(false);
                    }
                    else
                    {
                        item.Show(true);
                    }
                }
                else
                {
                    item.Hide();
                }
            }
        }
    }
}
