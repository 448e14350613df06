/*
 * Runs the local player's team session. On show it either creates a team or, when opened from an
 * invite, asks for the current member list. It then reacts to member-list, kick and dissolve
 * messages from the team socket. Team state sits in public static fields that other panels read,
 * such as isTeamLeader in the invite panel, and Clear resets them on show, hide and destroy. Each
 * member list is compared with the previous one to announce joins and leaves, and chat shows only
 * while someone besides the player is in the team.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using usercmd;

public class TeamPanel : AppModule
{
    /// <summary>
    /// Member id to account name from the last list, used to detect who joined or left.
    /// </summary>
    public static Dictionary<ulong, string> teamPlayers = new Dictionary<ulong, string>();

    Toggle listTeamBtn;
    Toggle selfTeamBtn;
    ToggleGroup toggleGroup;
    ChatView chatView;
    SelfTeamView selfTeam;
    OthersTeamView listTeam;

    GameObject closeBtn;

    public static ulong teamLeaderId = 0ul;
    public static bool isShowByInvite = false;
    public static bool isHasOtherPlayer = false;
    public static bool isTeamLeader = false;
    public static bool isTeamPanelIn = false;

    public static bool isHasTeam = false;

    /// <summary>
    /// Ids passed in as show data; they are invited once after the first member list arrives, then
    /// the field is set to null.
    /// </summary>
    List<ulong> lastGamingPlayerList;

    WithBackgroundAlert currentWithBackgroundAlert;

    protected override void OnInit()
    {
        base.OnInit();
        lastGamingPlayerList = new List<ulong>();
        toggleGroup = transform.FindChild("ToggleGroup").GetComponent<ToggleGroup>();
        selfTeamBtn = toggleGroup.transform.FindChild("TeamSelfBtn").GetComponent<Toggle>();
        listTeamBtn = toggleGroup.transform.FindChild("TeamListBtn").GetComponent<Toggle>();

        selfTeam = transform.FindChild("TeamSelf").gameObject.AddComponent<SelfTeamView>();
        listTeam = transform.FindChild("TeamList").gameObject.AddComponent<OthersTeamView>();

        chatView = transform.FindChild("ChatView").gameObject.AddComponent<ChatView>();

        closeBtn = transform.FindChild("BtnClose").gameObject;
    }

    protected override void OnShow()
    {
        // Clear runs before base.OnShow so listeners from an earlier show are removed and static
        // state reset before new listeners are added.
        Clear();
        base.OnShow();

        // Show data is either a List<ulong> of players to re-invite, which means not shown by
        // invite, or a bool telling whether the panel was opened from an invite.
        if (data != null)
        {
            if (data is List<ulong>)
            {
                isShowByInvite = false;
                lastGamingPlayerList = data as List<ulong>;
            }
            else
            {
                isShowByInvite = (bool)data;
            }
        }
        else
        {
            isShowByInvite = false;
        }

        TeamSocketManager.AddCmdListener<RetTeamKickUser>(TeamCmd.TeamKickUser, onKickedByLeader);
        TeamSocketManager.AddCmdListener<RetDissolveTeam>(TeamCmd.DissTeam, onDissTeam);
        TeamSocketManager.AddCmdListener<RetTeamInviteList>(TeamCmd.InviteList, onUpdateTeamPlayerList);

        selfTeamBtn.onValueChanged.AddListener(onShowSelfTeam);
        listTeamBtn.onValueChanged.AddListener(onShowTeamList);

        EventTriggerListener.Get(closeBtn).onClick = onClose;

        isTeamLeader = false;
        isHasOtherPlayer = false;
        selfTeamBtn.isOn = true;
        isTeamPanelIn = true;

        // When opened from an invite the player is already in a team, so only the member list is
        // requested; otherwise a new team is created.
        if (isShowByInvite)
        {
            RefreshTeam();
        }
        else
        {
            CreateTeam();
        }
    }

    /// <summary>
    /// Hides the inherited Destroy, so it only runs through a TeamPanel reference; calls from
    /// inside this class, such as onDissTeam, use it.
    /// </summary>
    new public void Destroy()
    {
        base.Destroy();
        ChatManager.DispatchEvent(ChatEvent.QUIT_TEAM_SUCCESS);
    }

    private void onKickedByLeader(object obj)
    {
        RetTeamKickUser retTeamKickUser = obj as RetTeamKickUser;
        // The message appears only when the local player was kicked, but any kick closes the
        // panel. Closing goes through onClose, which also sends a leave or dismiss.
        if (retTeamKickUser.Id == LoginManager.playerId)
        {
            PopManager.ShowSimpleItem("你已被队长移出队伍");
        }
        onClose();
    }

    void onDissTeam(object obj)
    {
        PopManager.ShowSimpleItem("队伍已解散");
        Destroy();
    }

    void DismissTeam()
    {
        TeamSocketManager.Send(TeamCmd.DissTeam);
    }

    void CreateTeam()
    {
        TeamSocketManager.Send(TeamCmd.CreateTeam);
    }

    void RefreshTeam()
    {
        TeamSocketManager.Send(TeamCmd.InviteList);
    }

    void LeaveTeam()
    {
        TeamSocketManager.Send(TeamCmd.LeaveTeam);
    }

    void onClose(GameObject go)
    {
        // Confirms only when other players are in the team; the text asks about dissolving for a
        // leader and about leaving for a member.
        if (isTeamLeader && isHasOtherPlayer)
        {
            currentWithBackgroundAlert = WithBackgroundAlert.Show("确定解散队伍么？", () => { onClose(); });
        }
        else if (!isTeamLeader && isHasOtherPlayer)
        {
            currentWithBackgroundAlert = WithBackgroundAlert.Show("确定离开队伍么？", () => { onClose(); });
        }
        else
        {
            onClose();
        }
    }

    /// <summary>
    /// Leaders dismiss the team and members leave it. Then the chat is told the player quit and the
    /// panel is destroyed.
    /// </summary>
    void onClose()
    {
        if (isTeamLeader)
        {
            DismissTeam();
        }
        else
        {
            LeaveTeam();
        }
        ChatManager.DispatchEvent(ChatEvent.QUIT_TEAM_SUCCESS);
        Destroy();
    }

    void onShowTeamList(bool arg0)
    {
        if (arg0)
        {
            listTeam.Show();
        }
        else
        {
            listTeam.Hide();
        }
    }

    void onShowSelfTeam(bool arg0)
    {
        if (arg0)
        {
            selfTeam.Show();
        }
        else
        {
            selfTeam.Hide();
        }
    }

    protected override void OnHide()
    {
        Clear();
        base.OnHide();
    }

    /// <summary>
    /// Resets the panel and all static team state. Alerts, listeners, sub-views and chat are torn
    /// down, and teamPlayers is emptied so the next list treats every member as new.
    /// </summary>
    void Clear()
    {
        if (lastGamingPlayerList != null)
        {
            lastGamingPlayerList.Clear();
        }

        if (currentWithBackgroundAlert != null)
        {
            currentWithBackgroundAlert.Hide();
            currentWithBackgroundAlert = null;
        }

        TeamSocketManager.RemoveCmdListener(TeamCmd.TeamKickUser, onKickedByLeader);
        TeamSocketManager.RemoveCmdListener(TeamCmd.DissTeam, onDissTeam);
        TeamSocketManager.RemoveCmdListener(TeamCmd.InviteList, onUpdateTeamPlayerList);

        selfTeamBtn.onValueChanged.RemoveListener(onShowSelfTeam);
        listTeamBtn.onValueChanged.RemoveListener(onShowTeamList);

        selfTeam.Hide();
        listTeam.Hide();

        chatView.Hide();

        teamPlayers.Clear();
        isTeamPanelIn = false;

        isShowByInvite = false;
        isTeamLeader = false;
        isHasOtherPlayer = false;
        isHasTeam = false;
        teamLeaderId = 0ul;
    }

    void onUpdateTeamPlayerList(object obj)
    {
        // Any member list means the player is in a team; leadership is worked out again from this
        // list.
        isHasTeam = true;

        isTeamLeader = false;
        Dictionary<ulong, string> lastTeamPlayers = new Dictionary<ulong, string>();
        RetTeamInviteList retTeamInviteList = obj as RetTeamInviteList;


        if (retTeamInviteList != null)
        {
            // More than one entry means someone besides the local player is present.
            isHasOtherPlayer = retTeamInviteList.Players.Count > 1;

            for (int i = 0; i < retTeamInviteList.Players.Count; i++)
            {
                RetTeamInviteList.MemberData member = retTeamInviteList.Players[i];
                if (member.IsLeader)
                {
                    if (member.Id == LoginManager.playerId)
                    {
                        isTeamLeader = true;
                    }

                    // A leader id different from an already known one means leadership moved, so
                    // the view switches back to the own-team tab. The first leader seen while
                    // teamLeaderId is 0 is just recorded.
                    if (member.Id != teamLeaderId && teamLeaderId > 0ul)
                    {
                        teamLeaderId = member.Id;
                        if (!selfTeamBtn.isOn)
                        {
                            listTeamBtn.isOn = false;
                            selfTeamBtn.isOn = true;
                        }
                    }
                    else
                    {
                        teamLeaderId = member.Id;
                    }
                }


                // Ids must be unique in the list, since Dictionary.Add throws on a repeated key.
                lastTeamPlayers.Add(member.Id, member.Account);
            }

            if (isHasOtherPlayer)
            {
                chatView.Show();
            }
            else
            {
                chatView.Hide();
            }

            for (int i = 0; i < retTeamInviteList.Players.Count; i++)
            {
                var member = retTeamInviteList.Players[i];

                // Only the leader is told when other players join. A local player missing from the
                // previous map has just joined, so the first player's account is stored as the
                // chat leader.
                if (!teamPlayers.ContainsKey(member.Id) && member.Id != LoginManager.playerId  && isTeamLeader)
                {
                    PopManager.ShowSimpleItem(member.Account + "加入了队伍");
                    chatView.ShowTeamChatTips(member.Account, true);
                }
                else if (!teamPlayers.ContainsKey(member.Id) && member.Id == LoginManager.playerId)
                {
                    ChatManager.Instance.leader = retTeamInviteList.Players[0].Account;
                    ChatManager.DispatchEvent(ChatEvent.JOIN_TEAM_SUCCESS, null);
                    chatView.ShowTeamChatTips(member.Account, true);
                }
            }

            // Leader-only leave notices. With a previous map of {A, B, self} and a new list of {A,
            // self, D}, D is announced as joining and B as leaving.
            foreach (var item in teamPlayers.Keys)
            {
                if ((!lastTeamPlayers.ContainsKey(item)) && item != LoginManager.playerId && isTeamLeader)
                {
                    string nick = teamPlayers[item];
                    PopManager.ShowSimpleItem(nick + "离开了队伍");
                    chatView.ShowTeamChatTips(nick, false);
                }
            }

            // The new map replaces the old one, so the next update compares against this list.
            teamPlayers = lastTeamPlayers;
        }
        else
        {
            isHasOtherPlayer = false;
            isTeamLeader = false;
        }

        // Re-invites the players passed in at show once the team exists; the list is then set to
        // null so the invite is sent only once.
        if (lastGamingPlayerList != null && lastGamingPlayerList.Count > 0)
        {
            ReqTeamInvite reqTeamInvite = new ReqTeamInvite();
            for (int i = 0; i < lastGamingPlayerList.Count; i++)
            {
                reqTeamInvite.Ids.Add(lastGamingPlayerList[i]);
            }
            TeamSocketManager.Send(TeamCmd.TeamInvite, reqTeamInvite);

            lastGamingPlayerList = null;
        }
    }

    protected override void OnDestroy()
    {
        // Runs OnHide, and through it Clear, so listeners and static team state are reset on
        // destruction.
        OnHide();
        base.OnDestroy();
    }

}
