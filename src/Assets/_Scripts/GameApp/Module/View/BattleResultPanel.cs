/*
 * Fills the end-of-match screen from an MsgEndRoom: the player's own rank, score, animal name and
 * reward, then one list row per entry in players. The template item already in the scroll content
 * becomes the first row. Each later row is a clone placed 75 units lower, and the content height
 * is set to cover all rows. Back and Continue both hide the panel and close the socket. Back then
 * returns to the UI stage, and Continue starts LoginManager.TryInRoom for another round.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;
using Protocols;
using DG.Tweening;

class BattleResultPanel : AppModule
{
    Text _myRankTxt;
    Text _myNameTxt;
    Text _myAccountTxt;
    Text _myLengthTxt;
    Text _myKillTxt;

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

    protected override void OnInit()
    {
        _myRankTxt = transform.FindChild("TxtMyRank").GetComponent<Text>();
        _myNameTxt = transform.FindChild("TxtMyName").GetComponent<Text>();
        _myAccountTxt = transform.FindChild("TxtMyAccount").GetComponent<Text>();
        _myLengthTxt = transform.FindChild("TxtMyLength").GetComponent<Text>();
        _myKillTxt = transform.FindChild("TxtMyKill").GetComponent<Text>();
        _playerListContent = transform.FindChild("PlayerScrollView/Viewport/Content").transform as RectTransform;
        _playerListItem = _playerListContent.FindChild("PlayerListItem");
        _btnBack = transform.FindChild("BtnBack").GetComponent<Button>();
        _btnShareImage = transform.FindChild("BtnShareImage").GetComponent<Button>();
        _btnContinue = transform.FindChild("BtnContinue").GetComponent<Button>();
        // The HeadIcon is added once here; OnShow later asks it to draw the player's own icon.
        _headIcon = transform.FindChild("ImgMyHead").gameObject.AddComponent<HeadIcon>();

        // The self colour is taken from the prefab's name text as authored, while the normal
        // colour is a fixed grey.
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

        // Name and account come from LoginManager, while rank and score come from the message's
        // UserSelf entry.
        _myNameTxt.text = LoginManager.Name;
        _myAccountTxt.text = LoginManager.Account;
        _myRankTxt.text = msg.UserSelf.Rank.ToString();
        _myLengthTxt.text = msg.UserSelf.Score.ToString();

        // The field named for kills actually receives the animal name from LevelConfig. When
        // AnimalId has no definition, it gets a fixed fallback name.
        LevelDef def = LevelConfig.GetDef(msg.UserSelf.AnimalId);
        if (def != null)
        {
            _myKillTxt.text = def.name;
        }
        else 
        {
            _myKillTxt.text = "兔子";
        }

        int n = msg.players.Count;
        // This needs players to hold at least one entry, because index 0 is read unconditionally.
        // That first entry fills the template row in place instead of a clone.
        SetPlayerData(_playerListItem, msg.players[0]);

        for(int i = 1; i < n; i++) 
        {
            RectTransform newItem = Instantiate(_playerListItem.gameObject).transform as RectTransform;
            newItem.SetParent(_playerListContent, false);
            // Clone i sits at y = i * -75, so the fourth entry (i = 3) lands at -225.
            newItem.anchoredPosition = new Vector2(0, i * -75);
            SetPlayerData(newItem, msg.players[i]);
        }

        Vector2 sizeDelta = _playerListContent.sizeDelta;
        // The content height matches the rows, for example 8 players give 8 * 75 = 600, so the
        // scroll view can reach the last row.
        sizeDelta.y = n * 75;
        _playerListContent.sizeDelta = sizeDelta;

        // An AddMoney of -1 means the daily reward cap is reached. The icon is hidden and the
        // amount is replaced by the limit message; any other value is shown as "x" plus the
        // amount.
        if (msg.UserSelf.AddMoney == -1)
        {
            _rewardIcon.gameObject.SetActive(false);
            _rewardTxt.text = "今日已达上限";
        }
        else
        {
            _rewardTxt.text = "x" + msg.UserSelf.AddMoney;
        }

        // Only a first-place finish triggers MarkManager.Show.
        if(msg.UserSelf.Rank == 1)
        {
            MarkManager.Show();
        }

        // The rank-star panel is opened on top of this result on every show.
        ModuleManager.Show(ModuleType.RANKSTAR_PANEL);

        _headIcon.ShowIcon(msg.UserSelf.PassIcon, msg.UserSelf.Icon, msg.UserSelf.Id);
    }

    private void OnShareImage()
    {
        ModuleManager.Show(ModuleType.SHARESCREENSHOT_PANEL);
    }

    void SetPlayerData(Transform item, EndPlayer info) 
    {
        // Any UICardResult already on the item is reused, and one is added only when missing, so a
        // reused template never gains a second card.
        UICardResult card = item.gameObject.GetComponent<UICardResult>();
        if (card == null) 
        {
            card = item.gameObject.AddComponent<UICardResult>();
        }

        card.Online(info);
    }

    void OnReturn() 
    {
        Hide();
        // The socket is closed before the stage switch in both exit paths.
        SocketManager.Close();
        StageManager.Show(EnumStageType.UI);
    }

    void OnContinue() 
    {
        Hide();
        SocketManager.Close();

        MainEntry.Instance.StartCoroutine(LoginManager.TryInRoom());
    }
}
