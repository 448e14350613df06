/*
 * Draws one calendar cell per day. Show stores the day's SignDayData and marks the cell as today
 * when day, month and year all match the current date. Refresh then chooses the visible
 * backgrounds, texts and reward icon from signDayData.signStatus. Clicking the cell, or showing
 * today's cell, dispatches ClickDayItem through DailyPanel. SignPanel answers by calling Select on
 * that cell and CancelSelect on the one selected before.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayItem : MonoBehaviour
{
    Text dayTxt;
    Text todayText;
    Image rewardIcon;
    Text signinDaySucessTex;
    Image signinDaySucessTip;

    DayRewardConf dayRewardConf;

    public SignDayData signDayData;

    GameObject normalBg;
    GameObject selectBg;
    GameObject unSelectBg;
    GameObject signinDaySucessBg;

    bool isToday = false;
    public bool isShowRewardIcon = false;

    void Awake()
    {
        dayTxt = transform.FindChild("DayText").GetComponent<Text>();
        todayText = transform.FindChild("TodayText").GetComponent<Text>();
        rewardIcon = transform.FindChild("RewardIcon").GetComponent<Image>();

        signinDaySucessBg = transform.FindChild("SignedBg").gameObject;
        signinDaySucessTex = transform.FindChild("SignedDayText").GetComponent<Text>();
        signinDaySucessTip = transform.FindChild("SignedTips").GetComponent<Image>();

        normalBg = transform.FindChild("NormalBg").gameObject;
        selectBg = transform.FindChild("SelectBg").gameObject;
        unSelectBg = transform.FindChild("UnSelectableBg").gameObject;

        // Only the normal background starts visible; Refresh sets the real state when Show runs.
        selectBg.SetActive(false);
        unSelectBg.SetActive(false);
        this.rewardIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// Status is derived from the viewed date against today. Any earlier month counts as past.
    /// Otherwise the day number decides: an earlier day is past, today stays signable until signed,
    /// and a later day is noMatchDate. For example, with today the 10th: unsigned day 9 gives
    /// OutOfDate, unsigned day 10 gives signable, day 11 gives noMatchDate, and any past or current
    /// signed day gives alreadySign.
    /// </summary>
    void UpdateSignStatus()
    {
        SignStatus tmpStatus = SignStatus.signable;
        if (signDayData.currentMonth > signDayData.month)
        {
            if (signDayData.IsSign)
            {
                tmpStatus = SignStatus.alreadySign;
            }
            else
            {
                tmpStatus = SignStatus.OutOfDate;
            }
        }
        else
        {
            if (signDayData.currentDay > signDayData.day)
            {
                if (signDayData.IsSign)
                {
                    tmpStatus = SignStatus.alreadySign;
                }
                else
                {
                    tmpStatus = SignStatus.OutOfDate;
                }
            }
            else
            {
                if (signDayData.currentDay == signDayData.day)
                {
                    if (signDayData.IsSign)
                    {
                        tmpStatus = SignStatus.alreadySign;
                    }
                    else
                    {
                        tmpStatus = SignStatus.signable;
                    }
                }
                else if (signDayData.currentDay < signDayData.day)
                {
                    tmpStatus = SignStatus.noMatchDate;
                }
            }
        }
        signDayData.signStatus = tmpStatus;
    }

    public void Show(SignDayData signDayData)
    {
        this.gameObject.SetActive(true);
        this.signDayData = signDayData;
        // All three fields must match, so the same day number in another month's view is not
        // today.
        if (signDayData.day == signDayData.currentDay &&
            signDayData.month == signDayData.currentMonth &&
            signDayData.year == signDayData.currentYear)
        {
            isToday = true;
        }
        else
        {
            isToday = false;
        }
        // Refresh runs before the select dispatch, so visibility and isShowRewardIcon are set
        // before SignPanel's Select swaps the backgrounds.
        Refresh();

        if (isToday)
        {
            // This relies on signDayData having been stored above. SignPanel.GetDayItem finds the
            // cell by comparing each cell's signDayData, and when SignPanel shows cells in order,
            // every earlier cell already holds its data.
            onSelectItem(null);
        }
        dayTxt.text = signDayData.day.ToString();
        signinDaySucessTex.text = signDayData.day.ToString();
        // Assigned rather than added, so repeated Show calls keep one click handler.
        EventTriggerListener.Get(this.gameObject).onClick = onSelectItem;

        DayRewardMoneyEnum moneyEnum = (DayRewardMoneyEnum)signDayData.dayRewardConf.rewardId;
        // isShowRewardIcon was just computed by Refresh; the sprite is loaded only for cells that
        // display the icon.
        if (isShowRewardIcon)
        {
            rewardIcon.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.ITEM, AssetPathUtil.GetUI("Items/" + (int)moneyEnum));
        }
    }

    void onSelectItem(GameObject go)
    {
        DailyPanel.DispatchEvent(SignEvent.ClickDayItem, this.signDayData);
    }

    public void Refresh()
    {
        // The icon shows only when the reward count is positive and rewardId equals 2001; any
        // other reward leaves it hidden.
        this.isShowRewardIcon = signDayData.dayRewardConf.rewardCount > 0 && signDayData.dayRewardConf.rewardId == 2001;

        // Every case sets the same nine elements, so a cell reused for another day keeps nothing
        // from its last state. A status outside these four cases leaves the elements as they were.
        switch (signDayData.signStatus)
        {
            case SignStatus.signable:
                signinDaySucessBg.SetActive(false);
                signinDaySucessTex.gameObject.SetActive(false);
                signinDaySucessTip.gameObject.SetActive(false);

                unSelectBg.SetActive(false);
                normalBg.SetActive(true);
                selectBg.SetActive(false);

                this.dayTxt.gameObject.SetActive(true);
                // Today's label stays visible before and after signing; past and future days hide
                // it.
                this.todayText.gameObject.SetActive(isToday);
                this.rewardIcon.gameObject.SetActive(isShowRewardIcon);
                break;
            case SignStatus.alreadySign:
                signinDaySucessBg.SetActive(true);
                signinDaySucessTex.gameObject.SetActive(true);
                signinDaySucessTip.gameObject.SetActive(true);

                unSelectBg.SetActive(false);
                normalBg.SetActive(false);
                selectBg.SetActive(false);

                this.dayTxt.gameObject.SetActive(false);
                this.todayText.gameObject.SetActive(isToday);
                this.rewardIcon.gameObject.SetActive(false);
                break;
            case SignStatus.noMatchDate:
                signinDaySucessBg.SetActive(false);
                signinDaySucessTex.gameObject.SetActive(false);
                signinDaySucessTip.gameObject.SetActive(false);

                unSelectBg.SetActive(false);
                normalBg.SetActive(true);
                selectBg.SetActive(false);

                this.dayTxt.gameObject.SetActive(true);
                this.todayText.gameObject.SetActive(false);
                this.rewardIcon.gameObject.SetActive(isShowRewardIcon);
                break;
            case SignStatus.OutOfDate:
                signinDaySucessBg.SetActive(false);
                signinDaySucessTex.gameObject.SetActive(false);
                signinDaySucessTip.gameObject.SetActive(false);

                unSelectBg.SetActive(true);
                normalBg.SetActive(false);
                selectBg.SetActive(false);

                this.dayTxt.gameObject.SetActive(true);
                this.todayText.gameObject.SetActive(false);
                this.rewardIcon.gameObject.SetActive(isShowRewardIcon);
                break;
        }
    }

    /// <summary>
    /// Only the backgrounds change here; the signed day text and tip stay as Refresh left them.
    /// </summary>
    public void Select()
    {
        selectBg.SetActive(true);
        normalBg.SetActive(false);
        unSelectBg.SetActive(false);
        signinDaySucessBg.SetActive(false);
    }

    /// <summary>
    /// Puts the four backgrounds back to what Refresh chose for the current status. SignPanel calls
    /// this on the previously selected cell before selecting another one.
    /// </summary>
    public void CancelSelect()
    {
        selectBg.SetActive(false);
        switch (signDayData.signStatus)
        {
            case SignStatus.signable:
                unSelectBg.SetActive(false);
                normalBg.SetActive(true);
                signinDaySucessBg.SetActive(false);
                break;
            case SignStatus.alreadySign:
                unSelectBg.SetActive(false);
                normalBg.SetActive(false);
                signinDaySucessBg.SetActive(true);
                break;
            case SignStatus.noMatchDate:
                unSelectBg.SetActive(false);
                normalBg.SetActive(true);
                signinDaySucessBg.SetActive(false);
                break;
            case SignStatus.OutOfDate:
                unSelectBg.SetActive(true);
                normalBg.SetActive(false);
                signinDaySucessBg.SetActive(false);
                break;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
