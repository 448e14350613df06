/*
 * Lists up to five waiting teams in fixed slots and keeps that list current. Show registers
 * handlers for two list replies and requests the first list. The first-list handler fills the
 * slots and hands AutoRefreshTeamList to SetInterval, so later RefreshWaitTeamList replies keep
 * updating the slots. The refresh button and Hide both clear that interval, and a manual refresh
 * restarts it through the first-list handler.
 */
using gprotocol;
using System.Collections.Generic;
using UnityEngine;

internal class OthersTeamView : MonoBehaviour
{
    /// <summary>
    /// Number of slot children under TeamGroup, named Team (0) to Team (4). List entries past this
    /// count are not shown.
    /// </summary>
    private readonly int maxTeam = 5;

    private GameObject refreshBtn;
    private List<TeamItemView> teamItemViewList;

    private void Awake()
    {
        teamItemViewList = new List<TeamItemView>();
        for (int i = 0; i < maxTeam; i++)
        {
            GameObject go = transform.FindChild("TeamGroup/Team (" + i + ")").gameObject;
            TeamItemView teamItemView = go.AddComponent<TeamItemView>();
            teamItemViewList.Add(teamItemView);
            teamItemView.Hide();
        }
        refreshBtn = transform.FindChild("RefreshBtn").gameObject;
    }

    public void Show()
    {
        EventTriggerListener.Get(refreshBtn).onClick = onRefreshBtn;
        TeamSocketManager.AddCmdListener<usercmd.RetWaitTeamList>(usercmd.TeamCmd.WaitTeamList, onRefreshTeamList);
        TeamSocketManager.AddCmdListener<usercmd.RetWaitTeamList>(usercmd.TeamCmd.RefreshWaitTeamList, onRefreshTeamListBy);
        TeamSocketManager.Send(usercmd.TeamCmd.WaitTeamList);
        gameObject.SetActive(true);
    }

    private void AutoRefreshTeamList()
    {
        TeamSocketManager.Send(usercmd.TeamCmd.RefreshWaitTeamList);
    }

    private void onRefreshTeamList(object obj)
    {
        usercmd.RetWaitTeamList retWaitTeamList = obj as usercmd.RetWaitTeamList;

        if (retWaitTeamList != null)
        {
            // Sorting by TId ascending keeps slot order stable between refreshes. For TIds 9, 3
            // and 7, the slots show 3, 7 and 9, and slots 3 and 4 are hidden.
            retWaitTeamList.Waitlist.Sort((x, y) =>
            {
                return x.TId.CompareTo(y.TId);
            });
            for (int i = 0; i < maxTeam; i++)
            {
                TeamItemView teamItemView = teamItemViewList[i];
                if (i < retWaitTeamList.Waitlist.Count)
                {
                    usercmd.RetWaitTeamList.TeamData teamData = retWaitTeamList.Waitlist[i];
                    teamItemView.Show(teamData);
                }
                else
                {
                    teamItemView.Hide();
                }
            }
        }
        else
        {
            // A reply of another type, or null, clears every slot.
            for (int i = 0; i < maxTeam; i++)
            {
                TeamItemView teamItemView = teamItemViewList[i];
                teamItemView.Hide();
            }
        }

        // Runs after every first-list reply, including replies to the refresh button, which clears
        // the interval before asking again.
        SetInterval.Start(AutoRefreshTeamList, 3f);
    }

    /// <summary>
    /// Fills the slots the same way as onRefreshTeamList but leaves the interval alone, so periodic
    /// replies do not restart it.
    /// </summary>
    private void onRefreshTeamListBy(object obj)
    {
        usercmd.RetWaitTeamList retWaitTeamList = obj as usercmd.RetWaitTeamList;

        if (retWaitTeamList != null)
        {
            retWaitTeamList.Waitlist.Sort((x, y) =>
            {
                return x.TId.CompareTo(y.TId);
            });
            for (int i = 0; i < maxTeam; i++)
            {
                TeamItemView teamItemView = teamItemViewList[i];
                if (i < retWaitTeamList.Waitlist.Count)
                {
                    usercmd.RetWaitTeamList.TeamData teamData = retWaitTeamList.Waitlist[i];
                    teamItemView.Show(teamData);
                }
                else
                {
                    teamItemView.Hide();
                }
            }
        }
        else
        {
            for (int i = 0; i < maxTeam; i++)
            {
                TeamItemView teamItemView = teamItemViewList[i];
                teamItemView.Hide();
            }
        }
       
    }

    private void onRefreshBtn(GameObject go)
    {
        SetInterval.Clear(AutoRefreshTeamList);
        TeamSocketManager.Send(usercmd.TeamCmd.WaitTeamList);
    }

    public void Hide()
    {
        SetInterval.Clear(AutoRefreshTeamList);
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.RefreshWaitTeamList, onRefreshTeamListBy);
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.WaitTeamList, onRefreshTeamList);
        // Unity's overloaded null check is false for a destroyed GameObject, so deactivation is
        // skipped if the object is already gone.
        if (gameObject != null)
        {
            gameObject.SetActive(false);
        }
    }
}
