/*
 * Renders the team-battle result: the player's own summary, one TeamBattleResultItem row per
 * player, the reward, and a continue path that differs for leaders and members.
 * TeamBattleResultPanel reads an MsgEndRoom from module data. When the viewer is their own leader,
 * it also collects into _memberList the Ids of players whose LeaderId is the viewer. OnContinue
 * closes the socket and returns to the UI stage with a callback that opens the team panel. The
 * leader's callback passes that list; a member's callback passes nothing. Each row can request a
 * follow through FriendDataFollowCommon and redraws itself afterwards.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using usercmd;

/// <summary>
/// One result row: Awake binds the child texts, follow button and head icon, and Online stores the
/// EndPlayer and draws it.
/// </summary>
public class TeamBattleResultItem : MonoBehaviour
{

    private Text rankTxt;
    private Text nameTxt;
    private Text accountTxt;
    private Text scoreTxt;
    private Text teamScoreTxt;

    private Text animalTxt;
    private Text killTxt;

    private Button BtnFollow;
    private Text TxtFollow;

    private EndPlayer DATA;

    private Color SelfColor;
    private Color NormalColor;

    private HeadIcon _imgHead;

    private string _url;

    public void Awake()
    {
        rankTxt = transform.FindChild("TxtRank").GetComponent<Text>();
        nameTxt = transform.FindChild("TxtName").GetComponent<Text>();
        accountTxt = transform.FindChild("TxtAccount").GetComponent<Text>();
        scoreTxt = transform.FindChild("TxtScore").GetComponent<Text>();
        teamScoreTxt = transform.FindChild("TxtTeamScore").GetComponent<Text>();
        killTxt = transform.FindChild("TxtKill").GetComponent<Text>();
        animalTxt = transform.FindChild("TxtAnimal").GetComponent<Text>();

        BtnFollow = transform.FindChild("Image").GetComponent<Button>();
        BtnFollow.onClick.AddListener(OnFollow);
        TxtFollow = transform.FindChild("Image/Text").GetComponent<Text>();

        SelfColor = new Color(0.0f, 0.6f, 0f);
        NormalColor = new Color(0.298f, 0.298f, 0.298f);

        _imgHead = transform.FindChild("ImgHead").gameObject.AddComponent<HeadIcon>();
    }

    /// <summary>
    /// Online relies on the references Awake set, then draws the text first and the head icon
    /// after.
    /// </summary>
    public void Online(EndPlayer _data)
    {
        DATA = _data;
        RefreshUI();

        _imgHead.ShowIcon(DATA.PassIcon, DATA.Icon, DATA.Id);
    }

    /// <summary>
    /// RefreshUI reads everything from DATA. It runs from Online and again as the callback after a
    /// follow request, so the follow button reflects DATA.IsFollow each time it runs.
    /// </summary>
    public void RefreshUI()
    {
        rankTxt.text = DATA.Rank.ToString();
        // The team label falls back to TeamName's own string when TeamConfig has no definition,
        // giving a name such as "[team]player".
        string teamTxt = DATA.TeamName.ToString();
        TeamDef teamInfo = TeamConfig.GetTeamDef(DATA.TeamName);
        if (teamInfo != null)
        {
            teamTxt = teamInfo.name;
        }
        nameTxt.text = "[" + teamTxt + "]" + DATA.Name.ToString();
        accountTxt.text = DATA.UName.ToString();
        scoreTxt.text = DATA.Score.ToString();
        teamScoreTxt.text = DATA.TeamScore.ToString();

        // A followed player's button is disabled and shows the followed label; otherwise it stays
        // clickable with the follow label.
        BtnFollow.interactable = !DATA.IsFollow;
        if (DATA.IsFollow)
        {
            TxtFollow.text = "已关注";
        }
        else
        {
            TxtFollow.text = "+关注";
        }

        LevelDef animalInfo = LevelConfig.GetDef(DATA.AnimalId);
        if (animalInfo != null)
        {
            animalTxt.text = animalInfo.name;
        }
        else
        {
            animalTxt.text = "兔子";
        }
        killTxt.text = DATA.KillNum.ToString();

        // The player's own row is drawn in green with its follow button hidden. Other rows use
        // grey text, a blue rank and a visible follow button.
        if (DATA.Id == SingletonBase<BattleModel>.Instance.myID)
        {
            nameTxt.color = SelfColor;
            rankTxt.color = SelfColor;
            scoreTxt.color = SelfColor;
            teamScoreTxt.color = SelfColor;
            killTxt.color = SelfColor;
            animalTxt.color = SelfColor;
            BtnFollow.gameObject.SetActive(false);
        }
        else
        {
            nameTxt.color = NormalColor;
            rankTxt.color = new Color(0.3058824f, 0.4823529f, 0.9921569f);
            scoreTxt.color = NormalColor;
            teamScoreTxt.color = NormalColor;
            killTxt.color = NormalColor;
            animalTxt.color = NormalColor;
            BtnFollow.gameObject.SetActive(true);
        }
    }

    void OnFollow()
    {
        // DATA identifies the player to follow, and RefreshUI is handed over as the callback to
        // redraw this row.
        SingletonBase<FriendDataFollowCommon>.Ins.RequestFollow(DATA, RefreshUI);
    }
}

class TeamBattleResultPanel : AppModule
{
    Text _myRankTxt;
    Text _myNameTxt;
    Text _myAccountTxt;
    Text _myLengthTxt;
    Text _myKillTxt;
    Text _teamScoreTxt;
    Text _myAnimalTxt;

    Text _txtContinue;

    RectTransform _playerListContent;
    Transform _playerListItem;

    Button _btnBack;
    Button _btnShareImage;
    Button _btnContinue;

    Color _selfNameColor;
    Color _normalNameColor;

    Image _rewardIcon;
    Text _rewardTxt;
    HeadIcon _headIcon;
    string _headUrl;

    List<ulong> _memberList;
    protected override void OnInit()
    {
        // _memberList is created once here and filled during OnShow.
        _memberList = new List<ulong>();
        _myRankTxt = transform.FindChild("MY/TxtMyRank").GetComponent<Text>();
        _myNameTxt = transform.FindChild("MY/TxtMyName").GetComponent<Text>();
        _myAccountTxt = transform.FindChild("MY/TxtMyAccount").GetComponent<Text>();
        _myLengthTxt = transform.FindChild("MY/TxtMyScore").GetComponent<Text>();
        _myKillTxt = transform.FindChild("MY/TxtMyKill").GetComponent<Text>();
        _teamScoreTxt = transform.FindChild("MY/TxtTeamScore").GetComponent<Text>();
        _myAnimalTxt = transform.FindChild("MY/TxtAnimal").GetComponent<Text>();
        _headIcon = transform.FindChild("MY/ImgMyHead").gameObject.AddComponent<HeadIcon>();

        _txtContinue = transform.FindChild("TxtContinue").GetComponent<Text>();
        _playerListContent = transform.FindChild("PlayerScrollView/Viewport/Content").transform as RectTransform;
        _playerListItem = _playerListContent.FindChild("PlayerListItem");
        _btnBack = transform.FindChild("BtnBack").GetComponent<Button>();
        _btnShareImage = transform.FindChild("BtnShareImage").GetComponent<Button>();
        _btnContinue = transform.FindChild("BtnContinue").GetComponent<Button>();

        // As in the single-player result, the self colour is read from the prefab's name text.
        _selfNameColor = _myNameTxt.color;
        _normalNameColor = new Color(0.298f, 0.298f, 0.298f);

        _rewardIcon = transform.FindChild("Reward/Image").GetComponent<Image>();
        _rewardTxt = transform.FindChild("Reward/Text").GetComponent<Text>();

        _btnBack.onClick.AddListener(OnReturn);
        _btnContinue.onClick.AddListener(OnContinue);
        _btnShareImage.onClick.AddListener(OnShareImage);

    }

    protected override void OnShow()
    {
        MsgEndRoom msg = data as MsgEndRoom;

        SetSiblingIndex(999);

        // The own name uses the same team-label lookup and fallback as each row, in the form
        // "[team]name".
        string teamTxt = msg.UserSelf.TeamName.ToString();
        TeamDef teamInfo = TeamConfig.GetTeamDef(msg.UserSelf.TeamName);
        if (teamInfo != null)
        {
            teamTxt = teamInfo.name;
        }
        _myNameTxt.text = "[" + teamTxt + "]" + msg.UserSelf.Name;

        _myAccountTxt.text = LoginManager.Account;
        _myRankTxt.text = msg.UserSelf.Rank.ToString();
        _myLengthTxt.text = msg.UserSelf.Score.ToString();

        _headIcon.ShowIcon(msg.UserSelf.PassIcon, msg.UserSelf.Icon, msg.UserSelf.Id);

        LevelDef def = LevelConfig.GetDef(msg.UserSelf.AnimalId);
        if (def != null)
        {
            _myAnimalTxt.text = def.name;
        }
        else 
        {
            _myAnimalTxt.text = "兔子";
        }
        _teamScoreTxt.text = msg.UserSelf.TeamScore.ToString();
        _myKillTxt.text = msg.UserSelf.KillNum.ToString();

        // The viewer counts as a leader when their own Id equals their own LeaderId. For example,
        // Id 7 with LeaderId 7 gives true, and then every player whose LeaderId is 7, the viewer
        // included, is added to _memberList.
        bool isMyTeam = msg.UserSelf.Id == msg.UserSelf.LeaderId;

        int n = msg.players.Count;
        // This needs at least one player, because index 0 is read unconditionally. The first row
        // reuses the template and is checked for membership just like the clones.
        SetPlayerData(_playerListItem, msg.players[0]);

        if (isMyTeam && msg.players[0].LeaderId == msg.UserSelf.Id) 
        {
            _memberList.Add(msg.players[0].Id);
        }

        for (int i = 1; i < n; i++)
        {
            RectTransform newItem = Instantiate(_playerListItem.gameObject).transform as RectTransform;
            newItem.SetParent(_playerListContent, false);
            // Rows are spaced 75 units apart, as in the content height below: clone i sits at y =
            // i * -75.
            newItem.anchoredPosition = new Vector2(0, i * -75);
            SetPlayerData(newItem, msg.players[i]);

            if (isMyTeam && msg.players[i].LeaderId == msg.UserSelf.Id)
            {
                _memberList.Add(msg.players[i].Id);
            }
        }

        Vector2 sizeDelta = _playerListContent.sizeDelta;
        sizeDelta.y = n * 75;
        _playerListContent.sizeDelta = sizeDelta;

        // An AddMoney of -1 means the daily cap is reached, so the icon is hidden and the limit
        // text is shown instead of the amount.
        if (msg.UserSelf.AddMoney == -1)
        {
            _rewardIcon.gameObject.SetActive(false);
            _rewardTxt.text = "今日已达上限";
        }
        else 
        {
            _rewardTxt.text = "x" + msg.UserSelf.AddMoney;
        }

        //是否队长
        if (isMyTeam) 
        {
            // Only a leader's continue label is replaced; a member keeps the label authored in the
            // prefab.
            _txtContinue.text = "再来一局";
        }

        ModuleManager.Show(ModuleType.RANKSTAR_PANEL);
    }


    private void OnShareImage()
    {
        ModuleManager.Show(ModuleType.SHARESCREENSHOT_PANEL);
    }

    void SetPlayerData(Transform item, EndPlayer info)
    {
        TeamBattleResultItem card = item.gameObject.GetComponent<TeamBattleResultItem>();
        if (card == null)
        {
            card = item.gameObject.AddComponent<TeamBattleResultItem>();
        }

        card.Online(info);
    }

    void OnReturn()
    {
        Hide();
        SocketManager.Close();
        StageManager.Show(EnumStageType.UI);
    }

    void OnContinue()
    {
        Hide();
        SocketManager.Close();

        // The leader test is repeated on the module data, so it agrees with the isMyTeam decision
        // made in OnShow.
        MsgEndRoom msg = data as MsgEndRoom;
        //是队长邀请继续
        if (msg.UserSelf.LeaderId == msg.UserSelf.Id)
        {
            // The UI stage is requested together with ReinviteTeamMember, which opens the team
            // panel with the collected member Ids.
            StageManager.ShowAndCallBack(EnumStageType.UI, ReinviteTeamMember);
        }
        else
        {
            //队员回到大厅，弹队伍面版
            StageManager.ShowAndCallBack(EnumStageType.UI, OpenTeamSelf);
        }
    }

    void ReinviteTeamMember()
    {
        // The Ids gathered in OnShow are passed as the team panel's data.
        ModuleManager.Show(ModuleType.Team_Panel, _memberList);
    }

    void OpenTeamSelf()
    {
        // Members get the team panel with no data.
        ModuleManager.Show(ModuleType.Team_Panel);
    }
}
