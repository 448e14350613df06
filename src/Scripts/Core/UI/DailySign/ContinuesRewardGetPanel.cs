/*
 * Shows a popup for a consecutive-sign-in bonus. Show receives the bonus's SignDayData and fills
 * up to two ContinuesRewardItem rows from its reward config. It greys the OK button unless the
 * bonus has been reached (IsSign) and not yet claimed (IsGetted). Pressing OK checks the same two
 * flags again, posts a RecvSReward request with the month and a day count of 7, 14 or 28, and
 * hides the panel at once. SignPanel's listener handles the reply.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using usercmd;

/// <summary>
/// One reward row. Awake looks up its Image and Text children by name, so the public fields are
/// replaced even if they were set in the Inspector.
/// </summary>
class ContinuesRewardItem : MonoBehaviour
{
    public Image moneyIcon;
    public Text moneyTxt;

    readonly string getMoneyStr = "领取$num个小蘑菇";
    readonly string getMoneyStr2 = "领取$num个小浆果";

    void Awake()
    {
        moneyIcon = transform.FindChild("moneyIcon").GetComponent<Image>();
        moneyTxt = transform.FindChild("GetMoneyText").GetComponent<Text>();
    }

    public void Show(int moneyId, int moneyCount)
    {
        DayRewardMoneyEnum moneyEnum = (DayRewardMoneyEnum)moneyId;
        switch (moneyEnum)
        {
            case DayRewardMoneyEnum.jiangguoicon:
                moneyTxt.text = getMoneyStr2.Replace("$num", moneyCount.ToString());
                break;
            // moguicon and any id outside the enum both land here and use getMoneyStr.
            case DayRewardMoneyEnum.moguicon:
            default:
                moneyTxt.text = getMoneyStr.Replace("$num", moneyCount.ToString());
                break;
        }

        // The sprite name is the numeric reward id, so an id only shows an icon if the ITEM atlas
        // has an "Items/<id>" sprite.
        moneyIcon.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.ITEM, AssetPathUtil.GetUI("Items/" + (int)moneyEnum));
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

public class ContinuesRewardGetPanel : MonoBehaviour
{
    GameObject clickableBg;
    GameObject unClickableBg;

    GameObject closeBtn;
    GameObject okBtn;
    GameObject titleTxt;
    readonly string cannotMoneyStr = "本月签到次数不足，还不能领取";

    SignDayData signDayData;
    List<ContinuesRewardItem> rewardItemList;
    Button maskBtn;

    readonly int maxRewardItemCount = 2;

    void Awake()
    {
        closeBtn = transform.FindChild("CloseBtn").gameObject;
        okBtn = transform.FindChild("OKBtn").gameObject;
        titleTxt = transform.FindChild("TitleText").gameObject;

        clickableBg = transform.FindChild("OKBtn/ClickableBg").gameObject;
        unClickableBg = transform.FindChild("OKBtn/UnClickableBg").gameObject;
        unClickableBg.SetActive(false);

        rewardItemList = new List<ContinuesRewardItem>();
        for (int i = 0; i < maxRewardItemCount; i++)
        {
            GameObject container = transform.FindChild("RewardList/Reward (" + i + ")").gameObject;
            ContinuesRewardItem item = container.AddComponent<ContinuesRewardItem>();
            rewardItemList.Add(item);
        }

        maskBtn = transform.FindChild("Mask").GetComponent<Button>();
    }

    public void Show(SignDayData signDayData)
    {
        gameObject.SetActive(true);

        this.signDayData = signDayData;
        // These handlers are assigned rather than added, so repeated Show calls still leave one
        // handler on each of these two buttons.
        EventTriggerListener.Get(closeBtn).onClick = onHide;
        EventTriggerListener.Get(okBtn).onClick = onGetContinueDaysSignReward;
        maskBtn.onClick.AddListener(onHide);
        for (int i = 0; i < maxRewardItemCount; i++)
        {
            ContinuesRewardItem item = rewardItemList[i];

            // rewardIdList decides how many rows show, and rewardCountList is read at the same
            // index, so it needs at least as many entries. For example, one id shows row 0 and
            // hides row 1.
            if (i < signDayData.dayRewardConf.rewardIdList.Count)
            {
                item.Show(signDayData.dayRewardConf.rewardIdList[i], signDayData.dayRewardConf.rewardCountList[i]);
            }
            else
            {
                item.Hide();
            }
        }

        // The button is greyed when the bonus is already claimed or when IsSign is false. For
        // these bonus entries, SignPanel sets IsSign to false while the signed-day count is below
        // the bonus threshold.
        if (signDayData.IsGetted)
        {
            clickableBg.SetActive(false);
            unClickableBg.SetActive(true);
        }
        else
        {
            if (!signDayData.IsSign)
            {
                clickableBg.SetActive(false);
                unClickableBg.SetActive(true);
            }
            else
            {
                clickableBg.SetActive(true);
                unClickableBg.SetActive(false);
            }

        }
    }

    void onHide()
    {
        onHide(null);
    }

    void onGetContinueDaysSignReward(GameObject go)
    {
        if (signDayData.IsGetted)
        {
            PopManager.ShowSimpleItem("已领取");
        }
        else if (!signDayData.IsSign)
        {
            PopManager.ShowSimpleItem(cannotMoneyStr);
        }
        else
        {
            // signDayData.day holds the enum's integer value, because SignPanel builds bonus
            // entries from ContinueDaysRewardEnum, so this cast recovers the member.
            GetContinueDaysSignReward((ContinueDaysRewardEnum)signDayData.day);
        }
    }

    void GetContinueDaysSignReward(ContinueDaysRewardEnum days)
    {
        WWWForm wwwForm = HttpManager.CreateWWWForm(usercmd.MsgType.RecvSReward);
        wwwForm.AddField("month", signDayData.currentMonth);

        switch (days)
        {
            case ContinueDaysRewardEnum.Day7:
                wwwForm.AddField("day", 7);
                break;
            case ContinueDaysRewardEnum.Day14:
                wwwForm.AddField("day", 14);
                break;
            case ContinueDaysRewardEnum.Day28:
                wwwForm.AddField("day", 28);
                break;
        }
        HttpManager.Request(wwwForm);
        // The panel hides without waiting for the reply. SignPanel.onGetContinuesRewardsSucess
        // shows the reward popup and sets IsGetted when the RecvSReward reply comes.
        this.Hide();
    }

    void onHide(GameObject go)
    {
        Hide();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
