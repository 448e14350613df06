/*
 * Shows a pooled list of players the user can invite to a team. Three toggles pick the source:
 * online mutual friends over the team socket, recent teammates over HTTP, or nearby players over
 * HTTP after a GPS lookup. Each toggle sends its request only when switched on. The matching
 * response handler sorts the entries, resizes the FriendView pool through CheckAddFriendItem and
 * fills one row per entry. Listeners are attached in OnShow and removed in OnHide, which OnDestroy
 * also calls, and sending gathers the selected rows' ids into one team invite request before
 * closing the panel.
 */
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using usercmd;

public class TeamInvitePanel : AppModule
{

    /// <summary>
    /// Empty-list messages: the friend-list handler sets tip1, the recent-teammate handler tip2 and
    /// the nearby handler tip3.
    /// </summary>
    readonly string tip1 = "当前您没有任何互相关注的好友在线";
    readonly string tip2 = "当前您没有任何近期好友在线";
    readonly string tip3 = "当前您没有任何附近好友在线";

    GameObject closeBtn;
    Toggle normalInviteBtn;
    Toggle recentInviteBtn;
    Toggle nearInviteBtn;
    GameObject friendItem;
    Toggle inviteSelectAllBtn;
    /// <summary>
    /// Row pool whose element 0 is the template item itself; rows past friendsCount are hidden,
    /// never destroyed, so the pool only grows.
    /// </summary>
    List<FriendView> friendViewList;
    GameObject sendInviteBtn;
    private GameObject noFriendsOnlineTips;
    private Text noFriendsOnlineTipsTxt;
    GridLayoutGroup gridLayoutGroup;
    RectTransform gridLayoutGroupRect;
    /// <summary>
    /// Height of one grid row including spacing, used to size the scroll content.
    /// </summary>
    float gridHeight;

    /// <summary>
    /// Number of rows currently shown; it bounds select-all and gates sending.
    /// </summary>
    int friendsCount;


    protected override void OnInit()
    {
        base.OnInit();

        closeBtn = transform.FindChild("BtnClose").gameObject;
        normalInviteBtn = transform.FindChild("ToggleGroup/Toggle1").GetComponent<Toggle>();
        recentInviteBtn = transform.FindChild("ToggleGroup/Toggle2").GetComponent<Toggle>();
        nearInviteBtn = transform.FindChild("ToggleGroup/Toggle3").GetComponent<Toggle>();
        friendItem = transform.FindChild("Scroll View/Viewport/Content/FriendItem").gameObject;
        sendInviteBtn = transform.FindChild("InviteBtn").gameObject;
        inviteSelectAllBtn = transform.FindChild("InviteSelectAllBtn").GetComponent<Toggle>();
        noFriendsOnlineTips = transform.FindChild("NoFriendsOnlineTips").gameObject;
        noFriendsOnlineTipsTxt = noFriendsOnlineTips.GetComponent<Text>();
        friendViewList = new List<FriendView>();
        gridLayoutGroup = transform.FindChild("Scroll View/Viewport/Content").GetComponent<GridLayoutGroup>();
        gridLayoutGroupRect = transform.FindChild("Scroll View/Viewport/Content").GetComponent<RectTransform>();

        // The template becomes the first pooled row and starts hidden, so nothing shows until a
        // response arrives.
        FriendView friendView = friendItem.AddComponent<FriendView>();
        friendViewList.Add(friendView);
        friendView.Init();
        friendView.Hide();
        
        // For example, a cell height of 100 and a vertical spacing of 10 give a row pitch of 110.
        gridHeight = gridLayoutGroup.cellSize.y + gridLayoutGroup.spacing.y;
    }

    protected override void OnShow()
    {
        base.OnShow();

        EventTriggerListener.Get(closeBtn).onClick = onClose;
        TeamSocketManager.AddCmdListener<RetOnlineFriendList>(TeamCmd.FriendList, onUpateFriendList);
        HttpManager.AddCmdListener(MsgType.PreTeamMemList, onUpdateRecentInvite);
        HttpManager.AddCmdListener(MsgType.GetInviteNearby, onUpdateInviteNearby);

        normalInviteBtn.onValueChanged.AddListener(onNormalInviteBtn);
        recentInviteBtn.onValueChanged.AddListener(onRecentInviteBtn);
        nearInviteBtn.onValueChanged.AddListener(onNearInviteBtn);
        inviteSelectAllBtn.onValueChanged.AddListener(onSelectAllFriends);

        EventTriggerListener.Get(sendInviteBtn).onClick = onSendInvite;

        // Listeners are attached above first, so when this switches the toggle on,
        // onNormalInviteBtn fires and requests the friend list.
        normalInviteBtn.isOn = true;
        noFriendsOnlineTips.SetActive(false);
    }

    void onClose(GameObject go)
    {
        Destroy();
    }

    /// <summary>
    /// Makes exactly friendsCount rows available: it clones the template when short and hides the
    /// surplus when long. It also records the count, toggles the empty-list tip and resizes the
    /// content. Callers then Show rows 0..friendsCount-1, which re-activates them.
    /// </summary>
    private void CheckAddFriendItem(int friendsCount)
    {
        if (friendViewList.Count < friendsCount)
        {
            int length = friendsCount - friendViewList.Count;
            for (int i = 0; i < length; i++)
            {
                // Clones are parented under the template's parent so the grid lays them out with
                // the other rows.
                GameObject go = Instantiate(friendItem);
                FriendView friendView = go.AddComponent<FriendView>();
                friendView.transform.SetParent(friendItem.transform.parent);
                // Scale is reset after reparenting so clones match the template's size.
                friendView.transform.localScale = Vector3.one;
                friendView.Init();
                friendViewList.Add(friendView);
            }
        }
        else if (friendViewList.Count > friendsCount)
        {
            int length = friendViewList.Count - friendsCount;
            // Hides from index friendsCount to the end; with 5 pooled rows and 2 needed, rows 2, 3
            // and 4 are hidden.
            for (int i = friendsCount; i < friendViewList.Count; i++)
            {
                FriendView friendView = friendViewList[i];
                friendView.Hide();
            }
        }

        this.friendsCount = friendsCount;

        if (friendsCount > 0)
        {
            noFriendsOnlineTips.SetActive(false);
        }
        else
        {
            noFriendsOnlineTips.SetActive(true);
        }
        // Content height follows the row count, for example 3 rows × 110 = 330; zero rows collapse
        // it to 0.
        var deltaSize = gridLayoutGroupRect.sizeDelta;
        deltaSize.y = friendsCount * gridHeight;
        gridLayoutGroupRect.sizeDelta = deltaSize;
    }

    void onUpateFriendList(object obj)
    {
        RetOnlineFriendList retOnlineFriendList = obj as RetOnlineFriendList;
      
        if (retOnlineFriendList != null)
        {
            // Entries with a nonzero State come first in ascending order, and zero-State entries
            // go last; states [0, 2, 1] sort to [1, 2, 0].
            retOnlineFriendList.Players.Sort((x, y) =>
            {
                if (x.State != 0u && y.State != 0u)
                {
                    return x.State.CompareTo(y.State);
                }
                return y.State.CompareTo(x.State);
            });
            CheckAddFriendItem(retOnlineFriendList.Players.Count);

            for (int i = 0; i < retOnlineFriendList.Players.Count; i++)
            {
                RetOnlineFriendList.FriendData friendData = retOnlineFriendList.Players[i];
                FriendView friendView = friendViewList[i];
                friendView.Show(friendData);
            }
        }
        else
        {
            // A payload that isn't a RetOnlineFriendList is treated as an empty list.
            CheckAddFriendItem(0);
        }

        noFriendsOnlineTipsTxt.text = tip1;
    }

    void onUpdateInviteNearby(BaseEvent evt)
    {
        HttpEvent he = (HttpEvent)evt;
        // A response without a body clears the list like an empty result.
        if (he.HasBody())
        {
            RetUsersInviteNearby data = he.GetData<RetUsersInviteNearby>();

            data.InvMems.Sort((x, y) =>
            {
                if (x.State != 0u && y.State != 0u)
                {
                    return x.State.CompareTo(y.State);
                }
                return y.State.CompareTo(x.State);
            });

            CheckAddFriendItem(data.InvMems.Count);
            
            for (int i = 0; i < data.InvMems.Count; i++)
            {
                RetUsersInviteNearby.InviteMem friendData = data.InvMems[i];
                FriendView friendView = friendViewList[i];
                friendView.Show(friendData);
            }
        }
        else
        {
            CheckAddFriendItem(0);
        }

        noFriendsOnlineTipsTxt.text = tip3;
    }

    void onUpdateRecentInvite(BaseEvent evt)
    {
        HttpEvent he = (HttpEvent) evt;
        if (he.HasBody())
        {
            RetPreTeamMemList data = he.GetData<RetPreTeamMemList>();

            data.TeamMems.Sort((x, y) =>
            {
                if (x.State != 0u && y.State != 0u)
                {
                    return x.State.CompareTo(y.State);
                }
                return y.State.CompareTo(x.State);
            });

            CheckAddFriendItem(data.TeamMems.Count);
            for (int i = 0; i < data.TeamMems.Count; i++)
            {
                RetPreTeamMemList.TeamMem friendData = data.TeamMems[i];
                FriendView friendView = friendViewList[i];
                friendView.Show(friendData);
            }
        }
        else
        {
            CheckAddFriendItem(0);
        }
        noFriendsOnlineTipsTxt.text = tip2;
    }

    void onSendInvite(GameObject go)
    {
        ReqTeamInvite reqTeamInvite = new ReqTeamInvite();
        // The invite type is 0 when the local player leads the team and 1 otherwise.
        reqTeamInvite.InvType = (uint) (TeamPanel.isTeamLeader ? 0 : 1); 
        // The whole pool is scanned; hidden rows count as unselected because Hide clears
        // IsSelected.
        for (int i = 0; i < friendViewList.Count; i++)
        {
            FriendView friendView = friendViewList[i];
            if (friendView.IsSelected)
            {
                reqTeamInvite.Ids.Add(friendView.id);
            }
        }

        // With no rows the click does nothing. With rows but none selected a prompt is shown.
        // Otherwise the invite is sent and the panel closes.
        if (friendsCount > 0)
        {
            if (reqTeamInvite.Ids.Count <= 0)
            {
                PopManager.ShowSimpleItem("你还没有选择邀请任何人", POP_TYPE.NORMAL);
            }
            else if (reqTeamInvite.Ids.Count > 0)
            {
                TeamSocketManager.Send(TeamCmd.TeamInvite, reqTeamInvite);
                onClose(null);
            }
        }
        
    }

    void onSelectAllFriends(bool arg0)
    {
        // Stops at whichever is smaller, the shown count or the pool size, so hidden rows are
        // never selected.
        for (int i = 0; i < friendsCount && i < friendViewList.Count; i++)
        {
            FriendView friendView = friendViewList[i];
            // The setter keeps false for rows whose toggle is hidden, so select-all skips offline
            // or playing players.
            friendView.IsSelected = arg0;
        }
    }

    void onNearInviteBtn(bool arg0)
    {
        if (arg0)
        {
            // The GPS lookup reports through SDKGetGPSInfoCallBack, which sends the nearby
            // request; its reply arrives in onUpdateInviteNearby.
            SingletonBase<GPSInfo>.Ins.GetGPS(GPSInfo.Tips.Location, SDKGetGPSInfoCallBack);
        }
    }

    void onRecentInviteBtn(bool arg0)
    {
        if (arg0)
        {
            WWWForm form = HttpManager.CreateWWWForm(MsgType.PreTeamMemList);
            HttpManager.Request(form, EnumHTTPHead.Message);
        }
    }

    void onNormalInviteBtn(bool arg0)
    {
        if (arg0)
        {
            TeamSocketManager.Send(TeamCmd.FriendList);
        }
    }


    void SDKGetGPSInfoCallBack()
    {
        WWWForm form = HttpManager.CreateWWWForm(MsgType.GetInviteNearby);
        // The GPS args are read by position: 0 longitude, 1 latitude, 2 city, 3 city code.
        form.AddField("Longitude", SingletonBase<GPSInfo>.Ins.args[0]);
        form.AddField("Latitude", SingletonBase<GPSInfo>.Ins.args[1]);
        form.AddField("City", SingletonBase<GPSInfo>.Ins.args[2]);
        form.AddField("CityCode", SingletonBase<GPSInfo>.Ins.args[3]);
        HttpManager.Request(form, EnumHTTPHead.Message);
    }

    protected override void OnHide()
    {
        base.OnHide();

        TeamSocketManager.RemoveCmdListener(TeamCmd.FriendList, onUpateFriendList);
        HttpManager.RemoveCmdListener(MsgType.GetInviteNearby, onUpdateInviteNearby);
        HttpManager.RemoveCmdListener(MsgType.PreTeamMemList, onUpdateRecentInvite);

        normalInviteBtn.onValueChanged.RemoveListener(onNormalInviteBtn);
        recentInviteBtn.onValueChanged.RemoveListener(onRecentInviteBtn);
        nearInviteBtn.onValueChanged.RemoveListener(onNearInviteBtn);
        inviteSelectAllBtn.onValueChanged.RemoveListener(onSelectAllFriends);
    }

    protected override void OnDestroy()
    {
        // Runs OnHide first so every socket, HTTP and toggle listener is removed before
        // destruction.
        OnHide();
        base.OnDestroy();
    }

}

/// <summary>
/// One invite row. A Show overload fills it from any of the three response types. Selection is kept
/// in isSelected and mirrored to the row's toggle.
/// </summary>
class FriendView : MonoBehaviour
{
    Toggle selectBtn;
    public bool IsSelected
    {
        set
        {
            // Selection holds only while the toggle is visible; an offline row set to true stays
            // false.
            isSelected = value && selectBtn.gameObject.activeSelf;
            selectBtn.isOn = isSelected;
        }
        get
        {
            return isSelected;
        }
    }

    GameObject headIcon;
    GameObject boy;
    GameObject girl;
    Text nick;
    Text rankName;

    private List<GameObject> starList;
    private List<GameObject> starBgList;
    private readonly int maxStar = 5;
    private Text status;

    public ulong id;
    private HeadIcon showPlayerProfileUtil;
    bool isSelected;

    public void Init()
    {
        selectBtn = transform.FindChild("SelectBtn").GetComponent<Toggle>();
        headIcon = transform.FindChild("HeadIcon").gameObject;
        showPlayerProfileUtil = headIcon.gameObject.AddComponent<HeadIcon>();
        status = transform.FindChild("Status").GetComponent<Text>();
        boy = transform.FindChild("Boy").gameObject;
        girl = transform.FindChild("Girl").gameObject;
        nick = transform.FindChild("Name").GetComponent<Text>();
        rankName = transform.FindChild("Rank").GetComponent<Text>();

        starList = new List<GameObject>();
        starBgList = new List<GameObject>();

        for (int i = 0; i < maxStar; i++)
        {
            // Star slots are children named "star (0)" through "star (4)" under Rank; each has an
            // "Image" child as its filled star.
            var starBg = transform.FindChild("Rank/star (" + i + ")").gameObject;
            starBgList.Add(starBg);

            var star = starBg.transform.FindChild("Image").gameObject;
            starList.Add(star);
        }

    }

    public void Show(RetUsersInviteNearby.InviteMem inviteMem)
    {
        id = inviteMem.Id;
        IsSelected = false;
        // onSelect is attached on each Show and removed in Hide, so toggle clicks update
        // isSelected only while the row is shown.
        selectBtn.onValueChanged.AddListener(onSelect);

        gameObject.SetActive(true);

        // Sex nonzero shows the boy icon and zero shows the girl icon; exactly one of the two is
        // visible.
        boy.SetActive(inviteMem.Sex != 0u);
        girl.SetActive(inviteMem.Sex == 0u);
        nick.text = inviteMem.Account;
        UpdateRankStar((int) inviteMem.Level, (int) inviteMem.Scores);
        UpdateStats((PlayerStatus)inviteMem.State);
        showPlayerProfileUtil.ShowIcon(inviteMem.PassIcon, inviteMem.Icon, id);
    }

    public void Show(RetOnlineFriendList.FriendData friendData)
    {
        id = friendData.Id;
        IsSelected = false;
        selectBtn.onValueChanged.AddListener(onSelect);

        gameObject.SetActive(true);

        boy.SetActive(friendData.Sex != 0u);
        girl.SetActive(friendData.Sex == 0u);
        nick.text = friendData.Account;
        UpdateRankStar((int)friendData.Level, (int)friendData.Scores);
        UpdateStats((PlayerStatus)friendData.State);
        showPlayerProfileUtil.ShowIcon(friendData.PassIcon, friendData.Icon, id);
    }

    public void Show(RetPreTeamMemList.TeamMem teamMem)
    {
        id = teamMem.Id;
        IsSelected = false;
        selectBtn.onValueChanged.AddListener(onSelect);
        
        gameObject.SetActive(true);

        boy.SetActive(teamMem.Sex != 0u);
        girl.SetActive(teamMem.Sex == 0u);
        nick.text = teamMem.Account;
        UpdateRankStar((int)teamMem.Level, (int)teamMem.Scores);
        UpdateStats((PlayerStatus)teamMem.State);
        showPlayerProfileUtil.ShowIcon(teamMem.PassIcon, teamMem.Icon, id);
    }


    /// <summary>
    /// Fills the first scores slots, shows empty backgrounds up to the rank's star count and hides
    /// the rest. With Star 4 and scores 2, slots 0-1 are filled, 2-3 are empty backgrounds and slot
    /// 4 is hidden. More than maxStar scores still shows only five.
    /// </summary>
    private void UpdateRankStar(int lv, int scores)
    {
        RankStarDef rankStar = ConfigManager.GetRankConf(lv);//第几级
        rankName.text = rankStar.name;

        for (int i = 0; i < maxStar; i++)
        {
            GameObject star = starList[i];
            GameObject color = starBgList[i];
            if (i < scores)
            {
                color.SetActive(true);
                star.SetActive(true);
            }
            else if (i < rankStar.Star)
            {
                star.SetActive(false);
                color.SetActive(true);
            }
            else
            {
                star.SetActive(false);
                color.SetActive(false);
            }
        }
    }

    private string CheckState(PlayerStatus status)
    {
        return GeneralUtils.CheckState(status);
    }

    void UpdateStats(PlayerStatus playerStatus)
    {
        status.text = CheckState(playerStatus);
        // Offline and playing players can't be invited: their toggle is hidden and the selection
        // cleared, and the setter then keeps it false.
        if (playerStatus == PlayerStatus.Offline || playerStatus == PlayerStatus.Playing)
        {
            selectBtn.gameObject.SetActive(false);
            IsSelected = false;
        }
        else
        {
            selectBtn.gameObject.SetActive(true);
        }
    }

    void onSelect(bool arg0)
    {
        // Toggle clicks write the field directly, without the setter's visibility check.
        isSelected = arg0;
    }

    public void Hide()
    {
        // Clears selection after deactivating, so the row no longer counts in onSendInvite.
        selectBtn.onValueChanged.RemoveListener(onSelect);
        gameObject.SetActive(false);
        IsSelected = false;
    }

}
