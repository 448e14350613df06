/*
 * One row of the waiting-team list. Awake caches the widgets and five star slots. Show fills them
 * from TeamData and binds the join button. Joining asks for confirmation when the current team has
 * other players, then sends a leave followed by a join with the stored leader id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class TeamItemView : MonoBehaviour
{
    private Text teamName;
    private Text teamLeaderName;
    private Text accountTxt;
    private Text teamSize;
    private Image teamIcon;
    private GameObject boy;
    private GameObject girl;
    private GameObject joinBtn;
    private Text rankName;
    private List<GameObject> starList;
    private List<GameObject> starBgList;
    private ulong leaderId;
    private HeadIcon showPlayerProfileUtil;

    /// <summary>
    /// The star slot count bounds the loops in Awake and UpdateRankStar; teamMaxPlayer is the
    /// capacity shown in the size text.
    /// </summary>
    private readonly int teamMaxStar = 5;
    private readonly int teamMaxPlayer = 5;
    private readonly int ErrorCodeTeamFull = 28;  // 满人
    private readonly int ErrorCodeLeader = 30;  // 已经是队长
    private readonly int ErrorCodeInTeam = 27;  // 用户已在队伍中
    private readonly int ErrorCodeInvFail = 29;  // 邀请失败
    private readonly int ErrorCodeJoinTeam = 26;  // 加入队伍失败
    private readonly int ErrorCodeOutTeam = 31;  // 退出队伍失败

    private void Awake()
    {
        teamName = transform.FindChild("TeamName").GetComponent<Text>();
        teamLeaderName = transform.FindChild("TeamLeaderName").GetComponent<Text>();
        teamSize = transform.FindChild("TeamSize").GetComponent<Text>();
        teamIcon = transform.FindChild("HeadIcon").GetComponent<Image>();
        showPlayerProfileUtil = transform.FindChild("HeadIcon").gameObject.AddComponent<HeadIcon>();  /// 显示玩家详情
        boy = transform.FindChild("Boy").gameObject;
        girl = transform.FindChild("Girl").gameObject;
        joinBtn = transform.FindChild("JoinBtn").gameObject;
        starList = new List<GameObject>();
        starBgList = new List<GameObject>();
        rankName = transform.FindChild("Rank").GetComponent<Text>();
        for (int i = 0; i < teamMaxStar; i++)
        {
            GameObject starBg = transform.FindChild("Rank/star (" + i + ")").gameObject;
            GameObject starLight = starBg.transform.FindChild("Image").gameObject;
            starBgList.Add(starBg);
            starList.Add(starLight);
        }
    }

    public void Show(usercmd.RetWaitTeamList.TeamData teamData)
    {
        // Assigned with = rather than +=, so calling Show again replaces the handler instead of
        // stacking it.
        EventTriggerListener.Get(joinBtn).onClick = onJoinTeam;
        gameObject.SetActive(true);
        teamName.text = teamData.Account + "的队伍";
        teamSize.text = teamData.MemNum + "/" + teamMaxPlayer;
        // Below capacity the count is green (e.g. 3/5); at or above capacity it is dark grey (e.g.
        // 5/5).
        if (teamData.MemNum < teamMaxPlayer)
        {
            teamSize.text = "<color=#009900FF>" + teamData.MemNum + "/" + teamMaxPlayer + "</color>";
        }
        else
        {
            teamSize.text = "<color=#323232FF>" + teamData.MemNum + "/" + teamMaxPlayer + "</color>";
        }
        teamLeaderName.text = teamData.Account;
        // Any Sex value other than EnumSex.女 shows the boy icon; the girl icon is its exact
        // opposite, so exactly one is visible.
        boy.SetActive(teamData.Sex != (uint)EnumSex.女);
        girl.SetActive(!(teamData.Sex != (uint)EnumSex.女));
        UpdateRankStar((int)teamData.Level, (int)teamData.Scores);
        // Stored for JoinUserTeam, which sends it as the team to join.
        leaderId = teamData.TId;
        showPlayerProfileUtil.ShowIcon(teamData.PassIcon, teamData.Icon, leaderId);
    }

    private void UpdateRankStar(int lv, int scores)
    {
        // conf.Star sets how many slots are visible and scores sets how many of them are lit, e.g.
        // Star 3 with scores 2 shows slots 0–2 with 0–1 lit, and hides slots 3–4.
        RankStarDef conf = ConfigManager.GetRankConf(lv);
        rankName.text = conf.name;
        for (int i = 0; i < teamMaxStar; i++)
        {
            GameObject bg = starBgList[i];
            GameObject star = starList[i];
            if (conf.Star >= (i + 1))
            {
                if (i < scores) star.SetActive(true);
                else star.SetActive(false);
                bg.SetActive(true);
            }
            else
            {
                bg.SetActive(false);
            }
        }
    }

    private void onJoinTeam(GameObject go)
    {
        // A leader with others gets the dissolve prompt, a member with others gets the leave
        // prompt, and a player alone joins at once; both prompts call JoinUserTeam on OK.
        if (TeamPanel.isTeamLeader && TeamPanel.isHasOtherPlayer)
        {
            WithBackgroundAlert.Show("确定解散队伍么？", JoinUserTeam, EnumAlertStyle.OKAndCancel, null, "确定", "取消");
        }
        else if (!TeamPanel.isTeamLeader && TeamPanel.isHasOtherPlayer)
        {
            WithBackgroundAlert.Show("确定离开队伍么？", JoinUserTeam, EnumAlertStyle.OKAndCancel, null, "确定", "取消");
        }
        else
        {
            JoinUserTeam();
        }
    }

    private void JoinUserTeam()
    {
        // The leave is sent before the join so the player first leaves any current team.
        TeamSocketManager.Send(usercmd.TeamCmd.LeaveTeam);
        usercmd.ReqJoinUserTeam reqJoinUserTeam = new usercmd.ReqJoinUserTeam();
        reqJoinUserTeam.LeaderId = leaderId;
        TeamSocketManager.Send(usercmd.TeamCmd.JoinUserTeam, reqJoinUserTeam);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
