/*
 * Module popup that shows the player's weekly result and reward for two rankings, taken from the
 * first two entries of a RetScoreNumRankGift message. requestRankAward asks the server for that
 * message and opens the module with it only when the message holds at least two players. OnShow
 * casts the module data back, plays an opening scale tween and passes both entries to
 * showAwardData. Each ranking gets a summary line, and ranks 1 to 100 also get a reward count with
 * a currency icon copied from hidden template images.
 */
using Core;
using DG.Tweening;
using netCore;
using UnityEngine;
using UnityEngine.UI;

public class WeeklyAwardUI : AppModule
{
    private Transform _bg;
    private Button confirmBtn;

    private Image _tempMushroomIcon;
    private Image _tempCherryIcon;

    private Text _endlessScore;
    private Text _endlessAwardNum;
    private Image _endlessAwardIcon;

    private Text _timedScore;
    private Text _timedAwardNum;
    private Image _timedAwardIcon;

    /// <summary>
    /// Set in OnInit; OnShow calls showAwardData through it.
    /// </summary>
    public static WeeklyAwardUI instance { get; private set; }

    protected override void OnInit()
    {
        instance = this;
        _bg = transform.FindChild("bg");
        confirmBtn = _bg.FindChild("confirmBtn").GetComponent<Button>();
        // Confirm deactivates the object directly rather than going through ModuleManager.
        confirmBtn.onClick.AddListener(delegate()
        {
            gameObject.SetActive(false);
        });

        // These template images serve only as sprite sources for setMoneyIcon.
        _tempMushroomIcon = transform.FindChild("temp/mushroom").GetComponent<Image>();
        _tempCherryIcon = transform.FindChild("temp/cherry").GetComponent<Image>();
        _endlessScore = transform.FindChild("bg/endlessScore/scoreText").GetComponent<Text>();
        _endlessAwardNum = transform.FindChild("bg/endlessAward/num").GetComponent<Text>();
        _endlessAwardIcon = transform.FindChild("bg/endlessAward/icon").GetComponent<Image>();
        _timedScore = transform.FindChild("bg/timedScore/scoreText").GetComponent<Text>();
        _timedAwardNum = transform.FindChild("bg/timedAward/num").GetComponent<Text>();
        _timedAwardIcon = transform.FindChild("bg/timedAward/icon").GetComponent<Image>();
    }

    

    protected override void OnShow()
    {
        gameObject.SetActive(true);
        _bg.transform.DOKill(true);
        _bg.transform.DOScale(0.8f, 0.3f).From();

        // Index 0 holds the endless ranking and index 1 the timed one; requestRankAward opens the
        // module only when both entries exist.
        usercmd.RetScoreNumRankGift _data = (usercmd.RetScoreNumRankGift)data;
        usercmd.RetScoreNumRankGift.ScoreUser _endless = _data.players[0];
        usercmd.RetScoreNumRankGift.ScoreUser _timed = _data.players[1];
        instance.showAwardData(
            _endless.Rank,
            _endless.Score,
            _endless.Kind,
            _timed.Rank,
            _timed.Score,
            _timed.Kind
        );
    }

    protected override void OnDestroy()
    {
    }

    protected override void OnHide()
    {
    }

    public void showAwardData(uint eRank, uint eScore, uint eKind, uint tRank, uint tScore, uint tKind)
    {
        _endlessScore.text = generateAwardStr((int)eRank, (int)eScore, GlobalRankDict.getAnimalName(eKind, eScore));
        // Only ranks 1 to 100 earn a reward. Rank 0 or any rank above 100 hides the count and the
        // icon.
        if (eRank > 0 && eRank < 101)
        {
            uint awardnum;
            uint awardtype;
            RankConfig.getEndlessAward(eRank, out awardnum, out awardtype);
            _endlessAwardNum.text = generateAwardNum(awardnum);
            _endlessAwardNum.gameObject.SetActive(true);
            _endlessAwardIcon.sprite = setMoneyIcon(awardtype);
            _endlessAwardIcon.gameObject.SetActive(true);
        }
        else
        {
            _endlessAwardNum.gameObject.SetActive(false);
            _endlessAwardIcon.gameObject.SetActive(false);
        }
        _timedScore.text = generateAwardStr((int)tRank, (int)tScore, GlobalRankDict.getAnimalName(tKind, tScore));
        if (tRank > 0 && tRank < 101)
        {
            uint awardnum;
            uint awardtype;
            RankConfig.getTimedAward(tRank, out awardnum, out awardtype);
            _timedAwardNum.text = generateAwardNum(awardnum);
            _timedAwardNum.gameObject.SetActive(true);
            _timedAwardIcon.sprite = setMoneyIcon(awardtype);
            _timedAwardIcon.gameObject.SetActive(true);
        }
        else
        {
            _timedAwardNum.gameObject.SetActive(false);
            _timedAwardIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Rank 0 means unranked and prints placeholders for the score and the animal. {0,-10}
    /// left-aligns each value in ten characters so the fields line up; rank 5 becomes "5" followed
    /// by nine spaces.
    /// </summary>
    public string generateAwardStr(int rank, int score, string animal)
    {
        if (rank == 0)
        {
            return string.Format("结算排名：{0,-10}", "榜外") + string.Format("最高分数：{0,-10}", "--") + string.Format("达成动物：{0}", "--");
        }
        else
        {
            return string.Format("结算排名：{0,-10}", rank) + string.Format("最高分数：{0,-10}", score) + string.Format("达成动物：{0}", animal);
        }
    }

    public string generateAwardNum(uint num)
    {
        // Prefixes the count, so 30 becomes "x30".
        return "x" + num;
    }

    public Sprite setMoneyIcon(uint kind)
    {
        // Kind 2001 returns the mushroom template's sprite and 2002 returns the cherry template's
        // sprite; any other kind yields null.
        if (kind == 2001)
        {
            return _tempMushroomIcon.sprite;
        }
        else if (kind == 2002)
        {
            return _tempCherryIcon.sprite;
        }
        else
        {
            return null;
        }
    }

    public static void requestRankAward()
    {
        ShopUI.homelyRequest<usercmd.RetScoreNumRankGift>(usercmd.MsgType.ReqScoreNumRankGift, null, delegate(usercmd.RetScoreNumRankGift award)
        {
            // A null reply or one with fewer than two players shows an alert instead, because
            // OnShow reads indexes 0 and 1.
            if (award != null && award.players.Count >= 2)
            {
                ModuleManager.Show(ModuleType.WEEKLYAWARDUI, award);
            }
            else
            {
                PopManager.ShowSimpleItem("网络错误", POP_TYPE.ALERT, 1.5f);
            }
            
        });
    }
}
