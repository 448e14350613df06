/*
 * Shows a ten-row battle leaderboard along with the local player's rank, score and best score,
 * reading the mode and map from the BattleModel singleton. Awake binds the child widgets, creates
 * ten hidden row components and sets the captions for team, space-survival or other modes. Start
 * then shrinks the list background when the mode is team. SetTopList and SetTeamTopList each
 * refill all ten rows from a server message, hide the unused rows and tint the row of the local
 * player or team.
 */
using System.Collections.Generic;
using Core;
using UnityEngine;
using UnityEngine.UI;

public class RankUI : MonoBehaviour {

    private Text _myRankTxt;
    private Text _myNameTxt;
    private Text _myScoreTxt;
    private List<RankListItem> _rankList;
    /// <summary>
    /// Read from the score text's colour in Awake and reused to highlight the local player's or
    /// team's row in both list methods.
    /// </summary>
    private Color _selfTxtColor;
    private Text _myMaxScoreTxt;
    private Text _maxScoreTitle;
    private RectTransform _rankListBg;

    private Text _titleTxt;
    private uint _myMaxKill = 0;
    public void Awake() {

        _titleTxt = transform.FindChild("TxtTitle").GetComponent<Text>();
        _myRankTxt = transform.FindChild("TxtMyRank").GetComponent<Text>();
        _myNameTxt = transform.FindChild("TxtMyName").GetComponent<Text>();
        _myScoreTxt = transform.FindChild("TxtMyScore").GetComponent<Text>();
        _myMaxScoreTxt = transform.FindChild("TxtMaxScore").GetComponent<Text>();
        _maxScoreTitle = transform.FindChild("MyBsetsocre").GetComponent<Text>();
        _rankListBg = transform.FindChild("ContentBg") as RectTransform;

        _selfTxtColor = _myScoreTxt.color;
        _rankList = new List<RankListItem>(10);
        for (int i = 0; i < 10; i++)
        {
            // Rows must be children named RankListItem0 to RankListItem9; each gets a new
            // RankListItem component and stays hidden until data arrives.
            RankListItem item = transform.FindChild("RankListItem" + i).gameObject.AddComponent<RankListItem>();
            _rankList.Add(item);
            item.SetIsActive(false);
        }
        

        // A stored best of zero is treated as no record yet, so a dash placeholder is shown
        // instead of a number.
        if (SingletonBase<BattleModel>.Instance.MaxScore == 0)
        {
            _myMaxScoreTxt.text = "- - - -";
        }
        else
        {
           _myMaxScoreTxt.text = StringUtil.NumToKString(SingletonBase<BattleModel>.Instance.MaxScore);
        }
       
        _myScoreTxt.text = string.Empty;
       
        _myNameTxt.text = string.Empty;
        _myRankTxt.text = string.Empty;

        // Team mode only relabels the best-score caption. The other two branches also fill in the
        // login name, and space survival also retitles the board in white.
        if (BattleModeType.TEAM == SingletonBase<BattleModel>.Ins.battleMode)
        {
            _maxScoreTitle.text = "我的分数:";
        }
        else if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL) {
            _titleTxt.text = "击杀榜";
            _titleTxt.color = Color.white;
            _maxScoreTitle.text = "我的最高击杀:";
            _myNameTxt.text = LoginManager.Name;
        }
        else
        {
            _maxScoreTitle.text = "我的最高分:";
            _myNameTxt.text = LoginManager.Name;
        }
	}

    public void Start()
    {
        if (BattleModeType.TEAM == SingletonBase<BattleModel>.Ins.battleMode)
        {
            // Team mode keeps the list background's width and sets its height to 118.
            _rankListBg.sizeDelta = new Vector2(_rankListBg.sizeDelta.x, 118);
        }
    }

    public void SetTopList(usercmd.MsgTop topList)
    {
        // The message's KillNum is used as the score. It becomes the current score and, when it
        // beats the stored best, is saved for the current map and shown at once.
        SingletonBase<BattleModel>.Instance.CurrScore = topList.KillNum;
        if (SingletonBase<BattleModel>.Ins.MaxScore < topList.KillNum)
        {
            SingletonBase<BattleModel>.Ins.SetHighestScore(SingletonBase<BattleModel>.Ins.mapID, topList.KillNum);
            _myMaxScoreTxt.text = StringUtil.NumToKString(topList.KillNum);
        }

        // Concatenating with an empty string turns the numeric rank into text.
        _myRankTxt.text = topList.Rank + string.Empty;
        _myScoreTxt.text = StringUtil.NumToKString(topList.KillNum);

        int count = topList.players.Count;

        // All ten slots are refreshed on every call. With three players, rows 0 to 2 show data and
        // rows 3 to 9 are hidden; any players past the tenth are ignored.
        for (int i = 0; i < 10; i++)
        {
            if (i < count)
            {
                _rankList[i].SetIsActive(true);
                _rankList[i].SetData(topList.players[i]);
                // Colour priority: a matching local id wins, then space-survival rows turn white,
                // and otherwise the row's own normalColor is used.
                if (topList.players[i].id == SingletonBase<BattleModel>.Instance.myID)
                {
                    _rankList[i].SetTextColor(_selfTxtColor);
                }
                else if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
                {
                    _rankList[i].SetTextColor(Color.white);
                }
                else
                {
                    _rankList[i].SetTextColor(_rankList[i].normalColor);
                }  
            }
            else
            {
                _rankList[i].SetIsActive(false);
            }
        }
    }

    public void SetTeamTopList(usercmd.RetTeamRankList rankList)
    {
        // Team lists carry no personal rank, so the rank text is cleared, and the best-score field
        // shows the message's kill count.
        _myRankTxt.text = string.Empty;

        _myMaxScoreTxt.text = StringUtil.NumToKString(rankList.killNum);

        int count = rankList.Teams.Count;
        
        for (int i = 0; i < 10; i++)
        {
            if (i < count)
            {
                _rankList[i].SetIsActive(true);
                _rankList[i].SetTeamData(rankList.Teams[i]);
                // The own team is matched by team name rather than by id, so any team with that
                // name is highlighted.
                if (rankList.Teams[i].Tname == SingletonBase<BattleModel>.Instance.MyInfo.TeamName)
                {
                    _rankList[i].SetTextColor(_selfTxtColor);
                }
                else
                {
                    _rankList[i].SetTextColor(_rankList[i].normalColor);
                }
            }
            else
            {
                _rankList[i].SetIsActive(false);
            }
        }
    }



    public void Update()
    {
    }

    public void OnDestroy()
    {

    }
}
