/*
 * Drives the monthly sign-in calendar. Awake binds 31 DayItem cells, three
 * ContinueSigninDayRewardItem bonus entries and a hidden ContinuesRewardGetPanel. The first Show
 * registers HTTP and DailyPanel listeners, takes today from TimeManager.ServerDate and requests
 * the month's sign data. The GetSignin reply builds one SignDayData per day, counts the signed
 * days and rebuilds the bonus entries. Day and bonus clicks come back as DailyPanel events that
 * set the current selection. The AddSignin reply marks the selected day signed and rechecks the
 * thresholds, and the RecvSReward reply marks the chosen bonus claimed.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using TriggerTool.TriggerEntity;
using UnityEngine;
using UnityEngine.UI;
using usercmd;

public class SignPanel : MonoBehaviour
{
    GameObject rightBtn;
    GameObject leftBtn;

    Text daySigninRewardTxt;
    Image daySigninRewardIcon;

    List<DayItem> dayItemObjectList;
    List<ContinueSigninDayRewardItem> continueSigninDayRewardItemList;

    Text dateTxt;
    Text continueSigninTxt;
    GameObject signBtn;
    GameObject signBtnClickableBg;
    GameObject signBtnUnClickableBg;

    int currentYear;
    int currentMonth;
    int currentDay;
    DateTime currentDateTime;

    /// <summary>
    /// The year and month being viewed. They differ from currentYear and currentMonth only after
    /// onLeft steps back a month.
    /// </summary>
    int currentSelectMonth;
    int currentSelectYear;

    /// <summary>
    /// Cache of day data keyed by month number. GetSignDayData fills it, so a month shown again
    /// reuses the same SignDayData objects.
    /// </summary>
    Dictionary<int, List<SignDayData>> signDayDataMap;

    readonly int maxDayItemCount = 31;
    readonly int maxContinueSigninCount = 3;
    /// <summary>
    /// Days in the viewed month, from DateTime.DaysInMonth. For example, 30 hides only the cell for
    /// day 31 (index 30).
    /// </summary>
    int currentMonthMaxDay = 31;

    /// <summary>
    /// Signed days in the viewed month. It is recounted on every GetSignin reply, raised by one on
    /// each AddSignin reply, and compared with 7, 14 and 28 for the bonus entries.
    /// </summary>
    int currentSignedDays = 0;

    DayItem currentDayItem;
    ContinueSigninDayRewardItem currentContinueSigninDayItem;
    SignDayData currentSelectDayData;
    ContinuesRewardGetPanel continuesRewardGetPanel;
    Button maskBtn;

    protected void Awake()
    {
        rightBtn = transform.FindChild("rightBtn").gameObject;
        leftBtn = transform.FindChild("leftBtn").gameObject;

        daySigninRewardTxt = transform.FindChild("DaySigninReward/Money/Text").GetComponent<Text>();
        daySigninRewardIcon = transform.FindChild("DaySigninReward/Money").GetComponent<Image>();

        dayItemObjectList = new List<DayItem>();
        for (int i = 0; i < maxDayItemCount; i++)
        {
            GameObject dayItemObj = transform.FindChild("DayItemContainer/DayItem (" + i + ")").gameObject;
            DayItem dayItem = dayItemObj.AddComponent<DayItem>();
            dayItemObjectList.Add(dayItem);
        }

        continueSigninDayRewardItemList = new List<ContinueSigninDayRewardItem>();
        for (int i = 0; i < maxContinueSigninCount; i++)
        {
            GameObject container = transform.FindChild("ContinueSignRewardItemContainer/ContinueSignRewardItem (" + i + ")").gameObject;
            ContinueSigninDayRewardItem item = container.AddComponent<ContinueSigninDayRewardItem>();
            continueSigninDayRewardItemList.Add(item);
        }

        dateTxt = transform.FindChild("DateTxt").GetComponent<Text>();
        continueSigninTxt = transform.FindChild("ContinueSigninTxt").GetComponent<Text>();
        signBtn = transform.FindChild("SignBtn").gameObject;
        signBtnClickableBg = signBtn.transform.FindChild("ClickableBtn").gameObject;
        signBtnUnClickableBg = signBtn.transform.FindChild("UnClickableBg").gameObject;
        signBtnUnClickableBg.SetActive(false);

        // The reward popup is a child of this panel and stays hidden until a bonus entry is
        // clicked.
        continuesRewardGetPanel = transform.FindChild("ContinuesRewardGetPanel").gameObject.AddComponent<ContinuesRewardGetPanel>();
        continuesRewardGetPanel.Hide();
        maskBtn = transform.FindChild("Mask").GetComponent<Button>();
    }

    bool isInited = false;

    public void Hide()
    {
        gameObject.SetActive(false);

    }

    public void Show()
    {
        gameObject.SetActive(true);

        // Setup runs only on the first Show, so listeners are registered once. Later Show calls
        // just reactivate the object and keep the loaded data.
        if (!isInited)
        {
            isInited = true;
            signDayDataMap = new Dictionary<int, List<SignDayData>>();

            HttpManager.AddCmdListener(MsgType.RecvSReward, onGetContinuesRewardsSucess);
            HttpManager.AddCmdListener(MsgType.AddSignin, onGetSignRewardsSucess);
            HttpManager.AddCmdListener(MsgType.GetSignin, onRefreshSignItemList);

            leftBtn.gameObject.SetActive(false);
            rightBtn.gameObject.SetActive(false);

            EventTriggerListener.Get(signBtn).onClick = onSign;

            // Today's date comes from the server clock. currentYear, currentMonth and currentDay
            // are set only here and anchor every status and month-navigation check.
            currentDateTime = TimeManager.ServerDate;
            currentYear = currentDateTime.Year;
            currentSelectYear = currentYear;

            currentMonth = currentDateTime.Month;
            currentSelectMonth = currentMonth;

            currentDay = currentDateTime.Day;

            Debuger.Log(currentDateTime.ToString("yyyy/MM/dd HH:mm:ss"));

            currentMonthMaxDay = System.DateTime.DaysInMonth(currentYear, currentMonth);

            // Cells are filled only when the GetSignin reply reaches onRefreshSignItemList; until
            // then they keep their prefab state.
            RequestSignInfo(currentYear, currentMonth);

            dateTxt.text = currentSelectYear + "年" + currentSelectMonth + "月";

            DailyPanel.AddEventListener(SignEvent.ClickDayItem, onSelectDayItem);
            DailyPanel.AddEventListener(SignEvent.ClickContinueDaysItem, onSelectContinueDaysItem);
            maskBtn.onClick.AddListener(onClose);
        }
    }

    void onClose()
    {
        DailyPanel.DispatchEvent(SignEvent.ClickCloseBtn);
    }

    /// <summary>
    /// Finds the bonus entry whose data is the event's object and opens the reward popup with it.
    /// If none matches, the previously chosen entry stays current. onGetContinuesRewardsSucess
    /// later updates that same entry.
    /// </summary>
    private void onSelectContinueDaysItem(BaseEvent obj)
    {
        SignDayData signDayData = (SignDayData)obj.EventObj;
        for (int i = 0; i < continueSigninDayRewardItemList.Count; i++)
        {
            ContinueSigninDayRewardItem tmpItem = continueSigninDayRewardItemList[i];
            if (tmpItem.signDayData == signDayData)
            {
                currentContinueSigninDayItem = tmpItem;
                break;
            }
        }

        continuesRewardGetPanel.Show(currentContinueSigninDayItem.signDayData);
    }

    private void onSelectDayItem(BaseEvent obj)
    {
        SignDayData sdd = (SignDayData)obj.EventObj;
        // A click on the day already selected (same day and month) does nothing. Otherwise the
        // previous cell is deselected, the new one selected, and the reward preview and sign
        // button refreshed.
        if (currentDayItem == null || currentSelectDayData.day != sdd.day || currentSelectDayData.month != sdd.month)
        {
            if (currentDayItem != null)
            {
                currentDayItem.CancelSelect();
            }
            currentSelectDayData = sdd;
            // GetDayItem matches year, month and day against the data each cell received in its
            // last Show.
            currentDayItem = GetDayItem(sdd.year, sdd.month, sdd.day);
            currentDayItem.Select();

            daySigninRewardTxt.text = "x " + currentSelectDayData.dayRewardConf.rewardCount;
            DayRewardMoneyEnum moneyEnum = (DayRewardMoneyEnum)currentSelectDayData.dayRewardConf.rewardId;
            daySigninRewardIcon.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.ITEM, AssetPathUtil.GetUI("Items/" + (int)moneyEnum));

            UpdateSignBtnStatus();
        }
    }

    /// <summary>
    /// Only signable, or a status outside the listed ones, leaves the button clickable; signed,
    /// future and missed days grey it.
    /// </summary>
    private void UpdateSignBtnStatus()
    {
        switch (currentSelectDayData.signStatus)
        {
            case SignStatus.signable:
                signBtnUnClickableBg.SetActive(false);
                signBtnClickableBg.SetActive(true);
                break;
            case SignStatus.alreadySign:
                signBtnUnClickableBg.SetActive(true);
                signBtnClickableBg.SetActive(false);
                break;
            case SignStatus.noMatchDate:
                signBtnUnClickableBg.SetActive(true);
                signBtnClickableBg.SetActive(false);
                break;
            case SignStatus.OutOfDate:
                signBtnUnClickableBg.SetActive(true);
                signBtnClickableBg.SetActive(false);
                break;
            default:
                signBtnUnClickableBg.SetActive(false);
                signBtnClickableBg.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Applies the AddSignin reply to whichever day is selected now. onSign only sends the request
    /// when that selection is not signed, future or missed.
    /// </summary>
    private void onGetSignRewardsSucess(BaseEvent obj)
    {
        DayRewardMoneyEnum moneyEnum = (DayRewardMoneyEnum)currentSelectDayData.dayRewardConf.rewardId;
        switch (moneyEnum)
        {
            case DayRewardMoneyEnum.jiangguoicon:
                PopManager.ShowSimpleItem("获得小浆果 x " + currentSelectDayData.dayRewardConf.rewardCount);
                break;
            case DayRewardMoneyEnum.moguicon:
            default:
                PopManager.ShowSimpleItem("获得小蘑菇 x " + currentSelectDayData.dayRewardConf.rewardCount);
                break;
        }

        this.currentSelectDayData.IsSign = true;
        this.currentSelectDayData.IsGetted = true;
        currentDayItem.Refresh();
        // The count is raised locally rather than fetched again. For example, 13 signed days
        // become 14, and the loop below then sets IsSign on the Day7 and Day14 entries but not on
        // Day28.
        this.currentSignedDays += 1;
        this.continueSigninTxt.text = currentSignedDays.ToString();

        for (int i = 0; i < continueSigninDayRewardItemList.Count; i++)
        {
            ContinueSigninDayRewardItem item = continueSigninDayRewardItemList[i];
            SignDayData signDayData = item.signDayData;
            switch (item.continueDaysRewardEnum)
            {
                case ContinueDaysRewardEnum.Day7:
                    signDayData.IsSign = (currentSignedDays >= 7);
                    break;
                case ContinueDaysRewardEnum.Day14:
                    signDayData.IsSign = (currentSignedDays >= 14);
                    break;
                case ContinueDaysRewardEnum.Day28:
                    signDayData.IsSign = (currentSignedDays >= 28);
                    break;
            }

            item.Refresh();
        }

        UpdateSignBtnStatus();
    }

    /// <summary>
    /// Relies on currentContinueSigninDayItem, which onSelectContinueDaysItem set when the reward
    /// popup was opened.
    /// </summary>
    private void onGetContinuesRewardsSucess(BaseEvent obj)
    {
        DayRewardMoneyEnum moneyEnum = (DayRewardMoneyEnum)currentContinueSigninDayItem.signDayData.dayRewardConf.rewardId;
        switch (moneyEnum)
        {
            case DayRewardMoneyEnum.jiangguoicon:
                PopManager.ShowSimpleItem("获得小浆果 x " + currentContinueSigninDayItem.signDayData.dayRewardConf.rewardCount);
                break;
            case DayRewardMoneyEnum.moguicon:
            default:
                PopManager.ShowSimpleItem("获得小蘑菇 x " + currentContinueSigninDayItem.signDayData.dayRewardConf.rewardCount);
                break;
        }

        currentContinueSigninDayItem.signDayData.IsGetted = true;
        currentContinueSigninDayItem.Refresh();
    }

    /// <summary>
    /// Only year and month are sent; onRefreshSignItemList handles the reply through the GetSignin
    /// listener.
    /// </summary>
    void RequestSignInfo(int year, int month)
    {
        WWWForm wwwForm = HttpManager.CreateWWWForm(usercmd.MsgType.GetSignin);
        wwwForm.AddField("year", year);
        wwwForm.AddField("month", month);

        HttpManager.Request(wwwForm);
    }

    private void onRefreshSignItemList(BaseEvent obj)
    {
        HttpEvent httpEvent = obj as HttpEvent;

        // A reply without a body leaves the calendar unchanged.
        if (httpEvent.HasBody())
        {
            SigninInfo data = httpEvent.GetData<usercmd.SigninInfo>();

            continueSigninTxt.text = data.SigninNum.ToString();
            int tmpSignedDays = 0;

            for (int i = 0; i < dayItemObjectList.Count; i++)
            {
                DayItem item = dayItemObjectList[i];
                int day = i + 1;
                if (currentMonthMaxDay >= day)
                {
                    SignDayData signDayData = GetSignDayData(day, currentSelectMonth, currentSelectYear);

                    // CurDays is indexed by day - 1 and a positive entry means signed, so it needs
                    // at least currentMonthMaxDay entries.
                    signDayData.IsSign = data.CurDays[day - 1] > 0;
                    if (signDayData.IsSign)
                    {
                        tmpSignedDays++;
                    }
                    item.Show(signDayData);
                }
                else
                {
                    item.Hide();
                }
            }

            // This counts all signed days in the month, not a run. For example, days 1, 2 and 5
            // signed give 3.
            currentSignedDays = tmpSignedDays;
            continueSigninTxt.text = currentSignedDays.ToString();
            // Enum.GetValues returns members sorted by value, so entry i gets the i-th smallest
            // ContinueDaysRewardEnum value.
            var allConditions = Enum.GetValues(typeof(ContinueDaysRewardEnum));
            for (int i = 0; i < continueSigninDayRewardItemList.Count; i++)
            {
                ContinueSigninDayRewardItem item = continueSigninDayRewardItemList[i];
                int key = (int)allConditions.GetValue(i);
                item.continueDaysRewardEnum = (ContinueDaysRewardEnum)key;
                // The enum's integer value is stored as the day, and ContinuesRewardGetPanel casts
                // it back when claiming. These entries are rebuilt on every reply rather than
                // cached in signDayDataMap.
                SignDayData signDayData = CreateSignDayData(key, currentSelectMonth, currentSelectYear);
                switch ((ContinueDaysRewardEnum)key)
                {
                    case ContinueDaysRewardEnum.Day7:
                        // IsGetted is the server's claimed flag, while IsSign here means the
                        // signed count has reached the threshold.
                        signDayData.IsGetted = data.Day7Award;
                        signDayData.IsSign = (tmpSignedDays >= 7);
                        break;
                    case ContinueDaysRewardEnum.Day14:
                        signDayData.IsGetted = data.Day14Award;
                        signDayData.IsSign = (tmpSignedDays >= 14);
                        break;
                    case ContinueDaysRewardEnum.Day28:
                        signDayData.IsGetted = data.Day28Award;
                        signDayData.IsSign = (tmpSignedDays >= 28);
                        break;
                }

                item.Show(signDayData);
            }
            dateTxt.text = currentSelectYear + "年" + currentSelectMonth + "月";
        }
    }

    private SignDayData CreateSignDayData(int day, int month, int year)
    {
        SignDayData signDayData = new SignDayData();
        signDayData.month = month;
        signDayData.day = day;
        signDayData.year = year;
        signDayData.currentYear = currentYear;
        signDayData.currentDay = currentDay;
        signDayData.currentMonth = currentMonth;
        signDayData.dayRewardConf = SingletonInstance<SignConfig>.Instance.GetDayRewardConf(year, month, day);
        return signDayData;
    }

    /// <summary>
    /// Returns the cached entry for this month and day, or creates and caches one. The map key is
    /// the month number, and entries within a month's list are matched by month and day.
    /// </summary>
    private SignDayData GetSignDayData(int day, int month, int year)
    {
        List<SignDayData> dayDataList;
        if (signDayDataMap.ContainsKey(month))
        {
            dayDataList = signDayDataMap[month];
            for (int i = 0; i < dayDataList.Count; i++)
            {
                SignDayData item = dayDataList[i];
                if (item.month == month && item.day == day)
                {
                    return item;
                }
            }
        }
        else
        {
            dayDataList = new List<SignDayData>();
            signDayDataMap.Add(month, dayDataList);
        }

        SignDayData signDayData = CreateSignDayData(day, month, year);

        dayDataList.Add(signDayData);
        return signDayData;
    }

    /// <summary>
    /// Nothing happens until a day is selected. Only a selection outside alreadySign, noMatchDate
    /// and OutOfDate sends a request, and that request carries today's month and day rather than
    /// the selected data's.
    /// </summary>
    void onSign(GameObject go)
    {
        if (currentSelectDayData != null)
        {
            switch (currentSelectDayData.signStatus)
            {
                case SignStatus.alreadySign:
                    PopManager.ShowSimpleItem("已签到");
                    break;
                case SignStatus.noMatchDate:
                    PopManager.ShowSimpleItem("未到签到日");
                    break;
                case SignStatus.OutOfDate:
                    PopManager.ShowSimpleItem("已漏签，无法签到");
                    break;
                default:
                    WWWForm wwwForm = HttpManager.CreateWWWForm(usercmd.MsgType.AddSignin);
                    wwwForm.AddField("month", this.currentMonth);
                    wwwForm.AddField("day", this.currentDay);
                    HttpManager.Request(wwwForm);
                    break;
            }
        }
    }

    /// <summary>
    /// Linear scan of all 31 cells; returns null when no cell holds that date.
    /// </summary>
    DayItem GetDayItem(int year, int month, int day)
    {
        for (int i = 0; i < dayItemObjectList.Count; i++)
        {
            DayItem item = dayItemObjectList[i];
            if (item.signDayData.year == year &&
               item.signDayData.month == month &&
               item.signDayData.day == day)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the view to the current month, either from December while today is in January, or
    /// from any earlier month. On the current month it does nothing; the selection is cleared when
    /// the view changes.
    /// </summary>
    void onRight(GameObject go)
    {
        if (currentMonth == 1 && currentSelectMonth == 12)
        {
            currentSelectMonth = currentMonth;
            currentSelectYear = currentYear;
            RequestSignInfo(currentSelectYear, currentSelectMonth);
            currentMonthMaxDay = System.DateTime.DaysInMonth(currentSelectYear, currentSelectMonth);

            if (currentDayItem != null)
            {
                currentDayItem.CancelSelect();
                currentDayItem = null;
            }
        }
        else
        {
            if (currentSelectMonth < currentMonth)
            {
                currentSelectMonth = currentMonth;
                currentSelectYear = currentYear;

                RequestSignInfo(currentYear, currentSelectMonth);
                currentMonthMaxDay = System.DateTime.DaysInMonth(currentYear, currentSelectMonth);

                if (currentDayItem != null)
                {
                    currentDayItem.CancelSelect();
                    currentDayItem = null;
                }
            }
        }
    }

    /// <summary>
    /// Steps back at most one month: from January to December of the previous year, otherwise from
    /// the current month to the one before. For example, with today in March, March goes to
    /// February, and pressing again on February does nothing.
    /// </summary>
    void onLeft(GameObject go)
    {
        if (currentMonth == 1 && currentSelectMonth == 1)
        {

            currentSelectMonth = 12;
            currentSelectYear -= 1;
            RequestSignInfo(currentSelectYear, currentSelectMonth);
            currentMonthMaxDay = System.DateTime.DaysInMonth(currentSelectYear, currentSelectMonth);

            if (currentDayItem != null)
            {
                currentDayItem.CancelSelect();
                currentDayItem = null;
            }

        }
        else
        {
            if (currentSelectMonth == currentMonth)
            {
                currentSelectYear = currentYear;
                currentSelectMonth -= 1;
                RequestSignInfo(currentSelectYear, currentSelectMonth);
                currentMonthMaxDay = System.DateTime.DaysInMonth(currentSelectYear, currentSelectMonth);

                if (currentDayItem != null)
                {
                    currentDayItem.CancelSelect();
                    currentDayItem = null;
                }
            }
        }
    }

    /// <summary>
    /// Clears the cached day data and unregisters the DailyPanel and HttpManager listeners added in
    /// Show.
    /// </summary>
    protected void OnDestroy()
    {
        if (signDayDataMap != null)
        {
            signDayDataMap.Clear();
        }

        DailyPanel.RemoveEventListener(SignEvent.ClickDayItem, onSelectDayItem);
        DailyPanel.RemoveEventListener(SignEvent.ClickContinueDaysItem, onSelectContinueDaysItem);
        HttpManager.RemoveCmdListener(MsgType.AddSignin, onGetSignRewardsSucess);
        HttpManager.RemoveCmdListener(MsgType.RecvSReward, onGetContinuesRewardsSucess);
        HttpManager.RemoveCmdListener(MsgType.GetSignin, onRefreshSignItemList);

        currentDayItem = null;
        isInited = false;
    }
}
