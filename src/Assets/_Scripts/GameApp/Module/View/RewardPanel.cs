/*
 * Shows a confirm dialog about reward coins, optionally with the player's current score and a
 * custom confirm action. RewardPanelInfo carries the text, flags and callback, and OnShow hands
 * the module data to SetInfo. Outside a room, the reward shown is info.rewardCount. Inside a room,
 * it is derived from the shared BattleModel: the RankDef for the current exp gives an amount,
 * which is capped by the money left for today.
 */
using UnityEngine;
using UnityEngine.UI;
using usercmd;
using Protocols;
using DG.Tweening;
/// <summary>
/// Both button labels have defaults. Setting either to null or empty leaves that button's current
/// label unchanged.
/// </summary>
public class RewardPanelInfo
{
    public UnityEngine.Events.UnityAction confirmCallback;
    public uint rewardCount;
    public bool isShowScore;
    public bool isInRoom;
    public string content;

    public string confirmBtnText = "确认";
    public string cancelBtnText = "取消";
}

public class RewardPanel : AppModule
{
    Text _contentTxt;
    Text _rewardTxt;
    Text _rewardTitle;
    Image _icon;
    Text _scoreTxt;
    Text _scoreTitle;
    Button _confirmBtn;
    Text _confirmBtnTxt;
    Button _cancelBtn;
    Text _cancelBtnTxt;

    RectTransform _rewardTrans;
    /// <summary>
    /// Children are bound in Awake instead of OnInit, and SetInfo depends on every reference set
    /// here.
    /// </summary>
    void Awake()
    {
        _contentTxt = transform.FindChild("Content/Text").GetComponent<Text>();
        _rewardTrans = transform.FindChild("Content/Reward") as RectTransform;
        _rewardTxt = _rewardTrans.FindChild("TxtReward").GetComponent<Text>();
        _icon = _rewardTrans.FindChild("Icon").GetComponent<Image>();
        _rewardTitle = transform.FindChild("Content/TitleReward").GetComponent<Text>();
        _scoreTxt = transform.FindChild("Content/TxtScore").GetComponent<Text>();
        _scoreTitle = transform.FindChild("Content/TitleScore").GetComponent<Text>();
        _confirmBtn = transform.FindChild("Content/BtnContent/SureBtn").GetComponent<Button>();
        _confirmBtnTxt = _confirmBtn.transform.FindChild("Text").GetComponent<Text>();
        _cancelBtn = transform.FindChild("Content/BtnContent/CancelBtn").GetComponent<Button>();
        _cancelBtnTxt = _cancelBtn.transform.FindChild("Text").GetComponent<Text>();

        // Cancel always just hides; only the confirm button's listeners change per SetInfo.
        _cancelBtn.onClick.AddListener(Hide);
    }

    public void SetInfo(RewardPanelInfo info)
    {
        // Old confirm listeners are removed first, so each call leaves exactly one handler.
        // Without a callback, the cancel button is hidden and confirm only hides the panel. With
        // one, confirm runs just that callback and does not hide the panel itself.
        _confirmBtn.onClick.RemoveAllListeners();
        if (info.confirmCallback == null)
        {
            _cancelBtn.gameObject.SetActive(false);
            _confirmBtn.onClick.AddListener(Hide);
        }
        else
        {
            _cancelBtn.gameObject.SetActive(true);
            _confirmBtn.onClick.AddListener(info.confirmCallback);
        }
        _contentTxt.text = info.content;
        
        // Outside a room, the title and score are hidden, the reward block moves to (-33, -33) and
        // shows the given count directly.
        if (!info.isInRoom)
        {
            _rewardTitle.gameObject.SetActive(false);
            _scoreTxt.gameObject.SetActive(false);
            _scoreTitle.gameObject.SetActive(false);
            _rewardTrans.anchoredPosition = new Vector2(-33, -33);
            _rewardTxt.text = "x" + info.rewardCount;
            _rewardTitle.text = "获得奖励:";
        }
        else
        {
            _rewardTitle.gameObject.SetActive(true);
            _rewardTitle.text = "退出可获得奖励:";
            // The score row appears only when isShowScore is set, formatted from the player's
            // current exp by StringUtil.NumToKString.
            if (info.isShowScore)
            {
                _scoreTxt.gameObject.SetActive(true);
                _scoreTitle.gameObject.SetActive(true);
                _scoreTxt.text = StringUtil.NumToKString(SingletonBase<BattleModel>.Ins.MyInfo.curexp);
            }
            else
            {
                _scoreTxt.gameObject.SetActive(false);
                _scoreTitle.gameObject.SetActive(false);
            }
            _rewardTrans.anchoredPosition = new Vector2(21, -63);
            uint moneyNum = 0;
            // moneyNum stays 0 when no RankDef matches the current exp, so the text would read
            // "x0" unless the daily allowance is already spent.
            RankDef rankDef = RankConfig.GetRankDefByScore(SingletonBase<BattleModel>.Ins.MyInfo.curexp);
            if (rankDef != null)
            {
                moneyNum = rankDef.num;
            }
            // A remaining allowance of 0 shows the limit message. Otherwise the smaller value
            // wins: a rank worth 50 with 30 left shows "x30".
            if (SingletonBase<BattleModel>.Ins.leftRewardMoney == 0)
            {
                _rewardTxt.text = "今日已达上限";
            }
            else
            {
                _rewardTxt.text = "x" + Mathf.Min(moneyNum, SingletonBase<BattleModel>.Ins.leftRewardMoney);
            }
        }
        if (!string.IsNullOrEmpty(info.cancelBtnText))
        {
            _cancelBtnTxt.text = info.cancelBtnText;
        }
        if (!string.IsNullOrEmpty(info.confirmBtnText))
        {
            _confirmBtnTxt.text = info.confirmBtnText;
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
        SetInfo(data as RewardPanelInfo);
        // Index 99 raises the dialog above lower siblings in the same parent.
        SetSiblingIndex(99);
    }

    void Update()
    {
        
    }
}
