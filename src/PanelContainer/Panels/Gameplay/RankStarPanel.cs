/*
 * Hosts two rank views. One animates the player's rank change using the server's detail info; the
 * other shows a rank card plus up to three reward items. RankStarPanel.OnShow hides both. With
 * data it shows RankRewardView from the rank cached in LoginManager; without data it asks the
 * server for detail info and shows RankView when the reply arrives. A view's close button raises
 * CloseChildPanel on the panel's own dispatcher, and the panel then destroys itself. RankView.Show
 * compares the new level and score with LoginManager's cached values to pick a tip, then draws the
 * stars in their old state. After a delay TweenStar and TweenNextStar animate the changed stars
 * one by one, and RefreshStarView redraws them; Show also writes the new values back to
 * LoginManager.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankStarPanel : AppModule
{
    /// <summary>
    /// Event name raised by a RankView close button and listened for by this panel.
    /// </summary>
    public static readonly string CloseChildPanel = "RankStarCloseChildPanel";
    private RankView rankView;
    private RankRewardView rankRewardView;
    /// <summary>
    /// Per-panel dispatcher handed to both views, so their close events reach only this panel's
    /// onHide.
    /// </summary>
    private EventDispatcher eventDispatcher;

    //是否查看赛季段位奖励
    private bool isCheckSeasonReward;

    protected override void OnInit()
    {
        base.OnInit();
        eventDispatcher = new EventDispatcher();

        rankView = transform.FindChild("RankItem").gameObject.AddComponent<RankView>();
        rankRewardView = transform.FindChild("RankReward").gameObject.AddComponent<RankRewardView>();
    }

    protected override void OnShow()
    {
        base.OnShow();
        eventDispatcher.AddEventListener(CloseChildPanel, onHide);

        rankView.Hide();
        rankRewardView.Hide();

        // Non-null data is cast to a reward list of usercmd.ObjNode.
        isCheckSeasonReward = data != null;
        if (isCheckSeasonReward)
        {
            // Passes the cached rank as both the new and the old state. Level and score then
            // match, so no star is queued for animation and RefreshStarView changes nothing.
            rankRewardView.Show((int)LoginManager.playerRankLv, (int)LoginManager.playerRankScore, eventDispatcher);
            rankRewardView.ShowReward((List<usercmd.ObjNode>)data);
        }
        else
        {
            // The reply listener is registered before the request is sent; OnHide removes it.
            HttpManager.AddCmdListener(usercmd.MsgType.DetailInfo, onGetPlayerDetailInfo);
            GetPlayerDetailInfo();
        }



    }

    private void onHide(BaseEvent obj)
    {
        Destroy();
    }

    private void GetPlayerDetailInfo()
    {
        WWWForm wf = HttpManager.CreateWWWForm(usercmd.MsgType.DetailInfo);
        wf.AddField("u", LoginManager.playerId.ToString());
        HttpManager.Request(wf, EnumHTTPHead.Message);
    }

    private void onGetPlayerDetailInfo(BaseEvent obj)
    {
        HttpEvent evt = obj as HttpEvent;
        if (evt.HasBody())
        {
            usercmd.RetDetailInfo d = evt.GetData<usercmd.RetDetailInfo>();

            uint lv = d.Level;
            // A reported level of 0 is shown as level 1.
            lv = lv > 0 ? lv : 1;
            uint score = d.Scores;

            rankView.Show((int)lv, (int)score, eventDispatcher);
        }
    }

    protected override void OnHide()
    {
        base.OnHide();

        eventDispatcher.RemoveEventListener(CloseChildPanel, onHide);

        HttpManager.RemoveCmdListener(usercmd.MsgType.DetailInfo, onGetPlayerDetailInfo);
    }

    protected override void OnDestroy()
    {
        // Runs OnHide's listener removal before the base destroy.
        OnHide();
        base.OnDestroy();
    }
}

class RankRewardView : RankView
{
    //最多奖励数量
    private readonly int maxRewardCount = 3;

    

    /// <summary>
    /// One view per reward slot, Reward/Item (0) to Item (2), created in Awake.
    /// </summary>
    List<RankStarRewardView> rankStarRewardViewList;

    protected override void Awake()
    {
        base.Awake();
        // The reward card never shows the win, lose or draw tip text.
        rankTipTxt.gameObject.SetActive(false);
        rankStarRewardViewList = new List<RankStarRewardView>();
        for (int i = 0; i < maxRewardCount; i++)
        {
            GameObject rankStarGO = transform.FindChild("Reward/Item (" + i + ")").gameObject;
            RankStarRewardView rankStarRewardView = rankStarGO.AddComponent<RankStarRewardView>();
            rankStarRewardViewList.Add(rankStarRewardView);
        }
    }

    public override void Show(int lv, int score, EventDispatcher eventDispatcher)
    {
        base.Show(lv, score, eventDispatcher);
    }

    public void ShowReward(List<usercmd.ObjNode> Objs)
    {
        //显示出来 奖励
        for (int i = 0; i < maxRewardCount; i++)
        {
            RankStarRewardView rankStarRewardView = rankStarRewardViewList[i];
            // For example, two rewards fill slots 0 and 1 and hide slot 2; entries past the third
            // are ignored, and an empty list hides every slot.
            if (i <= Objs.Count - 1)
            {
                rankStarRewardView.Show(Objs[i].Id, Objs[i].Num);
            }
            else
            {
                rankStarRewardView.Hide();
            }
        }
    }

}

class RankStarRewardView : MonoBehaviour
{
    private enum RewardMoneyEnum
    {
        moguicon = 2001,
        jiangguoicon = 2002

    }

    Image moneyIcon;
    Text money;
    private void Awake()
    {

        moneyIcon = transform.GetComponent<Image>();
        money = transform.FindChild("Text").GetComponent<Text>();
    }

    public void Show(uint rewardId, uint num)
    {
        money.text = num.ToString();

        // Casting to the enum and back leaves the number unchanged, so any id, not only 2001 or
        // 2002, picks the item sprite of that number.
        RewardMoneyEnum m = (RewardMoneyEnum)rewardId;
        moneyIcon.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.ITEM, AssetPathUtil.GetUI("Items/" + (int)m));
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }


}

/// <summary>
/// Animates a move from the rank cached in LoginManager to a new rank. It needs five RankStar
/// children, eleven RankIcon children, a MaxRankStar, a tip text, a name text and a close button.
/// </summary>
class RankView : MonoBehaviour
{
    protected EventDispatcher eventDispatcher;

    protected GameObject close;
    protected Text rankName;
    protected Text rankTipTxt;
    //最多星星数量
    private readonly int maxRankStarCount = 5;
    //最多段位数量
    private readonly int maxRankCount = 11;


    /// <summary>
    /// Tip texts picked in Show for a rise, a fall or no change.
    /// </summary>
    private readonly string winTips = "恭喜你，段位提升了！";
    private readonly string loseTips = "很遗憾，段位下降了！";
    private readonly string drawTips = "再接再厉！";

    List<RankStarView> rankStarViewList;
    List<GameObject> rankIconList;
    RectTransform rankViewRect;

    RankStarDef rankConf;

    int score;
    int lv;
    int playerRankLv;
    int playerRankScore;

    /// <summary>
    /// The score passed to Show, kept unchanged because this.score is set to 0 after a level drop.
    /// </summary>
    int truelyScore;

    //升级或者降级的星星：
    List<RankStarView> needPlayRankStarViewList;

    /// <summary>
    /// Count display used for the top rank in place of separate stars.
    /// </summary>
    GameObject maxRankStar;
    Text maxRankStarText;

    protected virtual void Awake()
    {
        rankStarViewList = new List<RankStarView>();
        for (int i = 0; i < maxRankStarCount; i++)
        {
            // Star views get a 1-based index matching the RankStar child name.
            GameObject rankStarGO = transform.Find("Content/RankStar" + (i + 1)).gameObject;
            RankStarView rankStarView = rankStarGO.AddComponent<RankStarView>();
            rankStarView.index = i + 1;
            rankStarViewList.Add(rankStarView);
        }
        rankTipTxt = transform.Find("RankTipTxt").GetComponent<Text>();
        rankName = transform.Find("RankName").GetComponent<Text>();
        close = transform.Find("CloseBtn").gameObject;

        rankIconList = new List<GameObject>();

        for (int i = 0; i < maxRankCount; i++)
        {
            // Icons RankIcon0 to RankIcon10; Show activates the one at config index minus 1.
            GameObject rankIcon = transform.Find("Content/RankIcon" + i).gameObject;
            rankIconList.Add(rankIcon);
        }
        rankViewRect = transform.GetComponent<RectTransform>();
        EventTriggerListener.Get(close).onClick = onHide;

        needPlayRankStarViewList = new List<RankStarView>();
        maxRankStar = transform.FindChild("Content/MaxRankStar").gameObject;
        maxRankStarText = maxRankStar.GetComponentInChildren<Text>();
        maxRankStar.SetActive(false);
    }

    /// <summary>
    /// Shrinks the card and cancels all three pending timers, so no star callback runs after close,
    /// then tells the panel to destroy itself.
    /// </summary>
    void onHide(GameObject go)
    {
        rankViewRect.localScale = new Vector2(1, 1);
        rankViewRect.DOScale(0, .1f).SetEase(Ease.Linear);
        SetTimeout.Clear(TweenStar);
        SetTimeout.Clear(TweenNextStar);
        SetTimeout.Clear(RefreshStarView);

        eventDispatcher.DispatchEvent(RankStarPanel.CloseChildPanel);
    }

    /// <summary>
    /// Also cancels the timers, because a hidden view must not keep stepping its star animation.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        SetTimeout.Clear(TweenStar);
        SetTimeout.Clear(TweenNextStar);
        SetTimeout.Clear(RefreshStarView);
    }


    public virtual void Show(int lv, int score, EventDispatcher eventDispatcher)
    {
        gameObject.SetActive(true);
        this.playerRankLv = (int)LoginManager.playerRankLv;
        this.playerRankScore = (int)LoginManager.playerRankScore;

        this.eventDispatcher = eventDispatcher;

        truelyScore = score;
        this.score = score;
        this.lv = lv;

        // Level decides first, and score only breaks a tie: old level 5 score 3 against new level
        // 5 score 4 gives the rise tip.
        if (lv > playerRankLv)
        {
            rankTipTxt.text = winTips;
        }
        else if (lv < playerRankLv)
        {
            rankTipTxt.text = loseTips;
        }
        else
        {
            if (playerRankScore < score)
            {
                rankTipTxt.text = winTips;
            }
            else if (playerRankScore > score)
            {
                rankTipTxt.text = loseTips;
            }
            else
            {
                rankTipTxt.text = drawTips;
            }
        }


        // Across a level change the animation gets a baseline. On a rise the old score counts as
        // 0, so stars fill from empty. On a fall the new score counts as 0, so the old stars
        // drain. For example, old level 5 score 2 to level 6 score 1 pops in star 1.
        if (playerRankLv < lv)
        {
            playerRankScore = 0;
        }
        else if (playerRankLv > lv)
        {
            this.score = 0;
        }


        // Pop-in from 30% to full size with a bounce.
        rankViewRect.localScale = new Vector2(.3f, .3f);
        rankViewRect.DOScale(1, .5f).SetEase(Ease.OutBounce);

        rankConf = ConfigManager.GetRankConf(lv);

        for (int i = 0; i < rankIconList.Count; i++)
        {
            GameObject go = rankIconList[i];
            go.SetActive(false);
        }
        rankIconList[rankConf.index - 1].SetActive(true);
        rankName.text = rankConf.name;

        // The eleventh rank and higher shows the true score as a count, and no star animation is
        // scheduled.
        if (rankConf.index >= maxRankCount)
        {
            for (int i = 0; i < rankStarViewList.Count; i++)
            {
                RankStarView view = rankStarViewList[i];
                view.Hide();
            }
      
           
            maxRankStar.SetActive(true);
            maxRankStarText.text = "x " + truelyScore;
        }
        else
        {
            for (int i = 0; i < rankStarViewList.Count; i++)
            {
                RankStarView view = rankStarViewList[i];
                if (rankConf.Star >= (i + 1))
                {
                    // The first draw shows the old state: a slot within the config's star count is
                    // lit only up to the old score.
                    if (playerRankScore >= (i + 1))
                    {
                        view.Show(false);
                    }
                    else
                    {
                        view.Show(true);
                    }
                }
                else
                {
                    view.Hide();
                }
            }

            // The change animation starts 0.8 seconds after the card appears.
            SetTimeout.Start(TweenStar, .8f, true);
            maxRankStar.SetActive(false);
        }

        // Stores the parameters, not the zeroed fields, so the next Show compares against the real
        // new rank.
        LoginManager.playerRankLv = (uint)lv;
        LoginManager.playerRankScore = (uint)score;

    }


    /// <summary>
    /// Queues the stars lying between the two scores, among those the config has. A rise takes
    /// slots old+1 to new (old 1, new 3 gives stars 2 and 3). A fall takes slots new+1 to old,
    /// reversed so the highest star goes first.
    /// </summary>
    private void TweenStar()
    {
        needPlayRankStarViewList.Clear();
        for (int i = 0; i < rankStarViewList.Count; i++)
        {
            RankStarView view = rankStarViewList[i];

            if (rankConf.Star >= (i + 1))
            {
                if (playerRankScore < score)
                {
                    if (playerRankScore < (i + 1) && score >= (i + 1))
                    {
                        needPlayRankStarViewList.Add(view);
                    }
                }
                else if (playerRankScore > score)
                {
                    if (playerRankScore >= (i + 1) && (i + 1) > score)
                    {
                        needPlayRankStarViewList.Add(view);
                    }

                }
            }

        }

        if (playerRankScore > score)
        {
            needPlayRankStarViewList.Reverse();
        }

        TweenNextStar();
    }

    private void TweenNextStar()
    {

        // Direction is worked out again from the fields. Equal scores leave the queue empty and go
        // straight to the refresh.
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


        // Plays one star every 0.3 seconds; 0.4 seconds after the last one, RefreshStarView runs.
        if (needPlayRankStarViewList.Count > 0)
        {
            SetTimeout.Start(TweenNextStar, .30f, true);
        }
        else
        {
            SetTimeout.Start(RefreshStarView, .4f, true);

        }
    }


    /// <summary>
    /// Only after a level change, redraws the stars from the true score, since the animation ran
    /// from a zeroed baseline. Within the same level the animated stars already show the final
    /// state.
    /// </summary>
    private void RefreshStarView()
    {
        if (playerRankLv != lv)
        {

            for (int i = 0; i < rankStarViewList.Count; i++)
            {
                RankStarView view = rankStarViewList[i];
                if (rankConf.Star >= (i + 1))
                {
                    if (truelyScore >= (i + 1))
                    {
                        view.Show(false);
                    }
                    else
                    {
                        view.Show(true);
                    }
                }
                else
                {
                    view.Hide();
                }
            }
        }



    }


}


/// <summary>
/// One star slot; its lit image is the child named Image.
/// </summary>
class RankStarView : MonoBehaviour
{
    public int index;
    GameObject star;
    GameObject starBg;
    RectTransform starRect;
    private void Awake()
    {
        star = (transform.FindChild("Image")).gameObject;
    
        starRect = star.GetComponent<RectTransform>();

    }
    /// <summary>
    /// true leaves the slot visible with its star hidden; false shows the star at full scale,
    /// undoing any animation scale.
    /// </summary>
    public void Show(bool isHideStar)
    {
        gameObject.SetActive(true);
        if (isHideStar)
        {
            star.SetActive(false);
        }
        else
        {
            star.SetActive(true);
            starRect.localScale = new Vector2(1, 1);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Grows the star from 30% with a bounce.
    /// </summary>
    public void LevelUp()
    {
        if (starRect != null)
        {
            starRect.localScale = new Vector2(.3f, .3f);
            starRect.DOScale(1, .3f).SetEase(Ease.OutBounce);
            star.SetActive(true);
        }
    }


    /// <summary>
    /// Shrinks the star to zero size; the image stays active but cannot be seen.
    /// </summary>
    public void LevelDown()
    {
        if (starRect != null)
        {
            starRect.localScale = new Vector2(1, 1);
            starRect.DOScale(0, .1f).SetEase(Ease.InBounce);
            star.SetActive(true);
        }
    }
}
