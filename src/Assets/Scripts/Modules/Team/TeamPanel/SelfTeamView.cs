/*
 * Shows the player's own team: five member slots, a title with the leader's account and head
 * count, a start button, an invite button and a toggle that lets others join freely. Show
 * registers reply handlers and, if TeamPanel reports an existing team, requests the member list.
 * onUpdateTeamPlayerList then sorts and fills the slots and, for the leader, restores the toggle
 * from PlayerPrefs. The toggle's choice goes to the server, and only the server's confirmation is
 * stored locally. Hide removes the handlers and the toggle listener.
 */
using gprotocol;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class SelfTeamView : MonoBehaviour
{
    private readonly int teamMaxPlayer = 5;
    /// <summary>
    /// PlayerPrefs key holding the last confirmed join choice as an AllEnjoyType value.
    /// </summary>
    private readonly string SelfTeamViewAllEnjoy = "SelfTeamViewAllEnjoy";
    private Text teamName;
    private GameObject startMatchBtn;
    private GameObject inviteBtn;
    private List<TeamPlayerView> teamPlayerViewList;
    private Toggle allEnjoyBtn;
    /// <summary>
    /// Stored as ints. NotSet is 0, which is also what PlayerPrefs.GetInt returns when the key is
    /// missing, so a player with no saved choice reads as NotSet.
    /// </summary>
    private enum AllEnjoyType
    {
        NotSet,
        NotAllow,
        Allow
    }
    /// <summary>
    /// True only when the member list marks the local player as leader. It is reset on Show, on
    /// every list update and on Hide.
    /// </summary>
    private bool isTeamLeader;

    private void Awake()
    {        
        teamPlayerViewList = new List<TeamPlayerView>();
        teamName = transform.FindChild("TeamName").GetComponent<Text>();

        for (int i = 0; i < teamMaxPlayer; i++)
        {
            GameObject playerGo = transform.FindChild("TeamGroup/Player (" + i + ")").gameObject;
            TeamPlayerView playerView = playerGo.AddComponent<TeamPlayerView>();
            teamPlayerViewList.Add(playerView);
            playerView.Hide();
        }
        startMatchBtn = transform.FindChild("StartMatchBtn").gameObject;
        inviteBtn = transform.FindChild("InviteBtn").gameObject;
        allEnjoyBtn = transform.FindChild("AllEnjoy").GetComponent<Toggle>();

        teamName.text = string.Empty;
    }

    public void Show()
    {
        isTeamLeader = false;
        gameObject.SetActive(true);
        TeamSocketManager.AddCmdListener<usercmd.RetChooseSyncTeam>(usercmd.TeamCmd.ChooseSyncTeam, onChooseAllowAllJoin);
        TeamSocketManager.AddCmdListener<usercmd.RetCreateTeam>(usercmd.TeamCmd.CreateTeam, onCreateTeamSucess);
        TeamSocketManager.AddCmdListener<usercmd.RetTeamInviteList>(usercmd.TeamCmd.InviteList, onUpdateTeamPlayerList);
        
        EventTriggerListener.Get(startMatchBtn).onClick = onStartMatchBtn;
        EventTriggerListener.Get(inviteBtn).onClick = onInviteBtn;
        // The join toggle is hidden when the panel was opened from an invitation.
        if (!TeamPanel.isShowByInvite)
        {
            allEnjoyBtn.gameObject.SetActive(true);
        }
        else
        {
            allEnjoyBtn.gameObject.SetActive(false);
        }

        if (TeamPanel.isHasTeam)
        {
            RefreshTeam();
        }
    }

    void RefreshTeam()
    {
        TeamSocketManager.Send(usercmd.TeamCmd.InviteList);
    }

    private void onChooseAllowAllJoin(object obj)
    {
        usercmd.RetChooseSyncTeam retChooseSync = obj as usercmd.RetChooseSyncTeam;
        // Only a confirmed reply is saved: false is stored as NotAllow (1) and true as Allow (2).
        PlayerPrefs.SetInt(SelfTeamViewAllEnjoy, retChooseSync.ChooseType == false ? (int)AllEnjoyType.NotAllow : (int)AllEnjoyType.Allow);
    }

    void onUpdateTeamPlayerList(object obj)
    {
        isTeamLeader = false;

        usercmd.RetTeamInviteList retTeamInvite = obj as usercmd.RetTeamInviteList;
        if (retTeamInvite != null)
        {
            // Sorts the leader first, then by ascending Id. For Ids 8, 5 (leader) and 2, the order
            // is 5, 2, 8, so slot 0 holds the leader whenever one is present.
            retTeamInvite.Players.Sort((x, y) =>
            {
                if (x.IsLeader != y.IsLeader)
                    return x.IsLeader ? -1 : 1;

                return x.Id.CompareTo(y.Id);
            });
            for (int i = 0; i < teamMaxPlayer; i++)
            {
                TeamPlayerView playerView = teamPlayerViewList[i];
                if (i <= retTeamInvite.Players.Count - 1)
                {
                    if (retTeamInvite.Players[i].IsLeader)
                    {
                        // The title is the leader's account, a suffix, and the member count over
                        // the slot count, such as (3/5) for three members.
                        teamName.text = retTeamInvite.Players[i].Account + "的队伍"+ "(" + retTeamInvite.Players.Count+ "/" + teamMaxPlayer + ")";
                        if(retTeamInvite.Players[i].Id== LoginManager.playerId)
                        {
                            isTeamLeader = true;
                        }
                    }
                    playerView.Show(retTeamInvite.Players[i]);
                }
                else
                {
                    playerView.Hide();
                }
            }
        }
        else
        {
            for (int i = 0; i < teamMaxPlayer; i++)
            {
                TeamPlayerView playerView = teamPlayerViewList[i];
                playerView.Hide();
            }
            // Without a valid list, every slot and the title are cleared.
            teamName.text = string.Empty;
        }
        
        
        if (isTeamLeader)
        {
            // The listener is attached before isOn is set below, so a value change made here also
            // sends that choice to the server through onChangeEnjoyBtn.
            allEnjoyBtn.onValueChanged.AddListener(onChangeEnjoyBtn);
            AllEnjoyType setEnjoyType = (AllEnjoyType)PlayerPrefs.GetInt(SelfTeamViewAllEnjoy);
            switch (setEnjoyType)
            {
                case AllEnjoyType.NotAllow:
                    allEnjoyBtn.isOn = false;
                    break;
                // With no saved choice, the toggle defaults to letting anyone join.
                case AllEnjoyType.NotSet:
                    allEnjoyBtn.isOn = true;
                    break;
                case AllEnjoyType.Allow:
                    allEnjoyBtn.isOn = true;
                    break;
            }
        }
    }

    private void onCreateTeamSucess(object obj)
    {
        usercmd.RetCreateTeam retCreate = obj as usercmd.RetCreateTeam;
        // A new team holds only its creator, so the title shows the local account with 1 member.
        teamName.text = LoginManager.Account + "的队伍"+"("+ 1 +"/"+teamMaxPlayer+")";
    }

    private void onChangeEnjoyBtn(bool arg0)
    {
        usercmd.ReqChooseSyncTeam reqChooseSync = new usercmd.ReqChooseSyncTeam();
        // Reads the toggle itself rather than the argument; both carry the new state.
        reqChooseSync.ChooseType = allEnjoyBtn.isOn;
        TeamSocketManager.Send(usercmd.TeamCmd.ChooseSyncTeam, reqChooseSync);
    }

    private void onInviteBtn(GameObject go)
    {
       ModuleManager.Show(ModuleType.TeamInvite_Panel);
    }

    private void onStartMatchBtn(GameObject go)
    {
        // Checks TeamPanel's leader flag, not this view's isTeamLeader.
        if (TeamPanel.isTeamLeader)
        {
            TeamSocketManager.Send(usercmd.TeamCmd.StartGame);
        }
        else
        {
            PopManager.ShowSimpleItem("只有队长才能点开始游戏");
        }        
    }

    public void Hide()
    {
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.ChooseSyncTeam, onChooseAllowAllJoin);
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.CreateTeam, onCreateTeamSucess);
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.InviteList, onUpdateTeamPlayerList);
        allEnjoyBtn.onValueChanged.RemoveListener(onChangeEnjoyBtn);
        gameObject.SetActive(false);
        isTeamLeader = false;
    }
}
