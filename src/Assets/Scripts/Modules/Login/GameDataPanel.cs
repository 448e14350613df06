/*
 * Shows a player's profile summary: head image, nickname, rank emblem with stars, and the best
 * score for each game mode. The constructor caches the UI children under the given root and wraps
 * six score rows in HistoryHighScoreItem. Show resets the stars and subscribes to two events. It
 * then either asks ProfileManager for the player's details, which are drawn later in
 * OnGetUserDetailInfo, or draws straight from the cached ProfileManager.UserInfo. SetUserInfo
 * chooses the head image source, fills the texts and score rows, and calls SetRankView for the
 * stars and emblem. Hide removes both listeners, so every Show must be paired with a Hide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using usercmd;

public class GameDataPanel : IProfilePanel
{
    private Transform mainTran;
    /// <summary>
    /// Record most recently drawn. ShowRankPanel reads Level and Scores from it, so it only holds
    /// data once Show or the detail event has filled it.
    /// </summary>
    private RetSnsDetailInfo UserInfo;

    //头像框
    private RawImage HeadIcon;
    //段位
    private Image RankIcon;
    //昵称
    private Text nickNameTxt;
    //称号
    private Text RankNameTxt;
    //星星数
    private Text startNumTxt;
    //段位描述
    private Button rankHelpIcon;
    //星星
    private List<Transform> startList;
    //历史最高
    private HistoryHighScoreItem jungleItem;//热带雨林
    private HistoryHighScoreItem seaItem;//海陆
    private HistoryHighScoreItem skyItem;//天空 
    private HistoryHighScoreItem insectItem;//虫林
    private HistoryHighScoreItem blendItem;//混合
    private HistoryHighScoreItem surviveItem;//宇宙

    public GameDataPanel( Transform obj)
    {
        mainTran = obj;

        HeadIcon = obj.FindChild("Head").GetComponent<RawImage>();

        nickNameTxt = mainTran.FindChild("Head/nickName").GetComponent<Text>();
        RankNameTxt = mainTran.FindChild("Head/duanwei/RankNameTxt").GetComponent<Text>();
        startNumTxt = obj.FindChild("Head/duanwei/startNumTxt").GetComponent<Text>();
        rankHelpIcon = obj.FindChild("Head/helpIcon").GetComponent<Button>();
        RankIcon = obj.FindChild("Head/duanwei").GetComponent<Image>();

        startList = new List<Transform>();
        // The prefab must contain exactly five star slots, STAR_0 to STAR_4. SetRankView indexes
        // this list by star and score counts.
        for (int i = 0; i < 5; i++)
        {
            Transform star = obj.FindChild("Head/duanwei/STAR_" + i);
            star.FindChild("Image").gameObject.SetActive(false);
            startList.Add(star);
        }
        jungleItem = new HistoryHighScoreItem(obj.FindChild("Scroll View/Viewport/Content/forest"));
        seaItem = new HistoryHighScoreItem(obj.FindChild("Scroll View/Viewport/Content/sea"));
        skyItem = new HistoryHighScoreItem(obj.FindChild("Scroll View/Viewport/Content/sky"));
        insectItem = new HistoryHighScoreItem(obj.FindChild("Scroll View/Viewport/Content/insect"));
        blendItem = new HistoryHighScoreItem(obj.FindChild("Scroll View/Viewport/Content/blend"));
        surviveItem = new HistoryHighScoreItem(obj.FindChild("Scroll View/Viewport/Content/survive"));
        // Added once for the panel's lifetime; Hide does not remove it.
        rankHelpIcon.onClick.AddListener(ShowRankPanel);
    }

    //设置是不是本人
    public void SetIsMine(bool b)
    {
    }

    public void Show()
    {
        mainTran.gameObject.SetActive(true);
        // SetRankView only ever switches elements on, so every star and the count text are reset
        // on each Show. Without this, a lower rank shown after a higher one would keep the extra
        // stars.
        startNumTxt.gameObject.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            Transform star = startList[i];
            star.FindChild("Image").gameObject.SetActive(false);
            star.gameObject.SetActive(false);
        }
        LoginManager.AddEventListener("UpdateAccount", OnAccoutUpdate);
        ProfileManager.AddEventListener("getUserDetailInfo", OnGetUserDetailInfo);

        // A cached record is drawn at once. Otherwise the request is answered through the
        // getUserDetailInfo listener registered just above.
        if (ProfileManager.UserInfo == null)
        {
            ProfileManager.GetUserDetailInfo(ProfileManager.playerID);
        }
        else
        {
            UserInfo = ProfileManager.UserInfo;
            SetUserInfo();
        }
    }

    private void ShowRankPanel()
    {
        RankShowInfo info = new RankShowInfo(UserInfo.Level, UserInfo.Scores);
        ModuleManager.Show(ModuleType.RANK_SHOW_PANEL, info);
    }

    private void OnAccoutUpdate(BaseEvent e)
    {
        // Reloads the bundled head image chosen by LoginManager.headIconIndex, through the same
        // OnGetMyIcon path that SetUserInfo uses.
        string path = AssetPathUtil.GetUI("HeadIcons/" + LoginManager.headIconIndex);
        ResourceManager.GetResource(path, OnGetMyIcon, false);
    }

    public void Hide()
    {
        mainTran.gameObject.SetActive(false);
        ProfileManager.RemoveEventListener("getUserDetailInfo", OnGetUserDetailInfo);
        LoginManager.RemoveEventListener("UpdateAccount", OnAccoutUpdate);
    }

    //收到网络数据
    private void OnGetUserDetailInfo(BaseEvent e)
    {
        RetSnsDetailInfo info = e.EventObj as RetSnsDetailInfo;
        UserInfo = info;
        SetUserInfo();
    }

    //设置界面数据
    private void SetUserInfo()
    {
        // A non-empty PassIcon selects a downloaded picture, sized 130x130 in
        // OnHeadIconLoadComplete. An empty one falls back to the bundled icon indexed by Icon,
        // sized 140x140 in OnGetMyIcon. Debug builds load a fixed test picture instead of the
        // profile's own.
        if (UserInfo.PassIcon != string.Empty )
        {
            if (Global.IsDebug)
            {
                LoaderManager.Load("http://203.0.113.10/img/2.jpg", EnumResouceType.Picture, OnHeadIconLoadComplete, null);
            }
            else
            {
                LoaderManager.Load(Initiator.instance.PhotoCndUrl + UserInfo.PassIcon, EnumResouceType.Picture, OnHeadIconLoadComplete, null);
            }
        }
        else
        {
            string path = AssetPathUtil.GetUI("HeadIcons/" + UserInfo.Icon);
            ResourceManager.GetResource(path, OnGetMyIcon, false);
        }

        //设置段位
        nickNameTxt.text = UserInfo.NickName;
        SetRankView();

        //设置历史最高排名
        jungleItem.SetScores(UserInfo.HighFree1001, UserInfo.HighQuick1002, false);
        seaItem.SetScores(UserInfo.HighFree1003, UserInfo.HighQuick1004, false);
        skyItem.SetScores(UserInfo.HighSky1005, UserInfo.HighSky1006, false);
        insectItem.SetScores(UserInfo.HighInsect1009, UserInfo.HighInsect1010, false);
        blendItem.SetScores(UserInfo.HighCross1007, UserInfo.HighCross1008, false);
        // Each row shows two scores. The survive row gets only HighLive1201, and isOneParam makes
        // its second text blank.
        surviveItem.SetScores(UserInfo.HighLive1201, 0, true);
    }
    //设置称号
    private void SetRankView()
    {
        // sx is the emblem x when five stars show, and raceD is the spacing of one star. The
        // emblem moves right by half a spacing per missing star to keep the group centred.
        // Example: 3 stars gives -130 + 2*26/2 = -104.
        int sx = -130;
        int raceD = 26;

        // Level selects the rank config. A missing config returns early and leaves the stars
        // hidden as Show reset them.
        RankStarDef info = ConfigManager.GetRankConf((int)UserInfo.Level);

        if (info == null)
            return;

        int starNum = info.Star;
        RankNameTxt.text = info.name;
        Vector3 pos = rankHelpIcon.transform.localPosition;
        UnityEngine.Transform star = null;
        UnityEngine.Transform light = null;
        // Up to five: show the first starNum slots, light the first Scores of them, and hide the
        // count text.
        if (starNum <= 5)
        {
            for (int i = 0; i < starNum; i++)
            {
                star = startList[i];
                star.gameObject.SetActive(true);
            }
            for (int i = 0; i < UserInfo.Scores; i++)
            {
                light = startList[i];
                light.FindChild("Image").gameObject.SetActive(true);
            }

            startNumTxt.gameObject.SetActive(false);
            RankIcon.transform.localPosition = new Vector3(sx + (5 - starNum) * raceD / 2, RankIcon.transform.localPosition.y);
        }
        else
        {
            // Over five: one lit star followed by "x{Scores}". The emblem is placed as for three
            // stars: -130 + 3*26/2 = -91.
            star = startList[0];
            star.gameObject.SetActive(true);
            star.FindChild("Image").gameObject.SetActive(true);
            startNumTxt.gameObject.SetActive(true);
            startNumTxt.text = "x" + UserInfo.Scores;
            RankIcon.transform.localPosition = new Vector3(sx + 3 * raceD / 2, RankIcon.transform.localPosition.y);
        }

        RankIcon.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.COMMON, AssetPathUtil.GetUI("RankIcons/" + info.index));
    }

    private void OnGetMyIcon(object obj)
    {
        // The loaded prefab is instantiated only to read the texture of its SpriteRenderer sprite.
        // The temporary instance is destroyed right after.
        GameObject go = GameObject.Instantiate(obj as GameObject);
        if (this.HeadIcon != null)
        {
            UIUtil.SetSize(this.HeadIcon.GetComponent<RectTransform>(), 140, 140);
            HeadIcon.texture = go.GetComponent<SpriteRenderer>().sprite.texture;
        }
        GameObject.Destroy(go);
    }

    private void OnHeadIconLoadComplete(object content)
    {
        UIUtil.SetSize(this.HeadIcon.GetComponent<RectTransform>(), 130, 130);
        WWW www = content as WWW;
        HeadIcon.texture = www.texture;
    }

    public void Destroy()
    {
        // Hide drops the listeners before the star list is emptied, so Show must not run after
        // Destroy.
        Hide();
        startList.Clear();
        UserInfo = null;
    }
}
