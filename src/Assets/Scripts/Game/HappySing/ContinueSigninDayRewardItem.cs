/*
 * Shows one sign-in streak reward cell. Show stores a SignDayData and calls Refresh, which uses
 * IsGetted and IsSign to choose the label and which one of three backgrounds is visible, then
 * binds the cell's click to send that data to DailyPanel. Awake caches the child objects, so it
 * must run before Refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ContinueSigninDayRewardItem : MonoBehaviour {

    Text rewardTxt;

    public ContinueDaysRewardEnum continueDaysRewardEnum;

    public SignDayData signDayData;
    GameObject clickableBg;
    GameObject unClickableBg;
    GameObject normalClickableBg;
    /// <summary>
    /// Refresh replaces the "&amp;month" and "&amp;day" placeholders in this template.
    /// </summary>
    readonly string rewardTxtStr = "&month月签到&day天";
    void Awake()
    {
        rewardTxt = transform.FindChild("Text").GetComponent<Text>();
        clickableBg = transform.FindChild("CliackableBg").gameObject;
        unClickableBg = transform.FindChild("UnCliackableBg").gameObject;
        normalClickableBg = transform.FindChild("NormalBg").gameObject;
        normalClickableBg.SetActive(true);
        unClickableBg.SetActive(false);
        clickableBg.SetActive(false);
    }

    /// <summary>
    /// There are three states: already claimed uses the unclickable background, signed but not
    /// claimed uses the clickable one, and any other case shows the month and streak target. Each
    /// branch activates exactly one background.
    /// </summary>
    public void Refresh() 
    {
        if (!signDayData.IsGetted) {
            if (signDayData.IsSign)
            {
                rewardTxt.text = "可领取";
                unClickableBg.SetActive(false);
                normalClickableBg.SetActive(false);
                clickableBg.SetActive(true);
            } else {
                // The streak target comes from the config flags, checked in order: isDay7 gives 7,
                // isDay14 gives 14, and otherwise 28. For example, month 3 with isDay14 gives
                // "3月签到14天".
                int dayTemp = 0;
                if (signDayData.dayRewardConf.isDay7)
                {
                    dayTemp = 7;
                } else if (signDayData.dayRewardConf.isDay14) {
                    dayTemp = 14;
                } else {
                    dayTemp = 28;
                }
                string str = rewardTxtStr.Replace("&month", "" + signDayData.month);
                str = str.Replace("&day", "" + dayTemp);
                rewardTxt.text = str;
                unClickableBg.SetActive(false);
                clickableBg.SetActive(false);
                normalClickableBg.SetActive(true);
            }
         } else
            {
                rewardTxt.text = "已领取";
                unClickableBg.SetActive(true);
                clickableBg.SetActive(false);
                normalClickableBg.SetActive(false);
            }
        // This uses "=" and not "+=", so each Refresh replaces the handler and repeated refreshes
        // do not add extra click calls.
        EventTriggerListener.Get(this.gameObject).onClick = onSelectItem;
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void Show(SignDayData signDayData) {
        this.gameObject.SetActive(true);
        // The data must be assigned before Refresh, because Refresh reads it at once.
        this.signDayData = signDayData;
        Refresh();
    }

    // 处理点击事件

    void onSelectItem(GameObject go)
    {
        // The event is sent in every state, including claimed cells. The listener decides what to
        // do with it.
        DailyPanel.DispatchEvent(SignEvent.ClickContinueDaysItem, signDayData);
    }

    /// <summary>
    /// 消失
    /// </summary>
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

}
