/*
 * Holds one calendar cell's date, the current date and the signed and claimed flags. Setting
 * IsSign or IsGetted recomputes signStatus, and nothing else does. The date fields must therefore
 * be filled before either flag is set, or the status will reflect the old dates.
 */
using UnityEngine;



/// <summary>
/// 天数格子数据
/// </summary>
public class SignDayData {

    bool isSign;

    bool isGetted;
     
    /// <summary>
    /// 年
    /// </summary>
    public int year;

    // 月
    public int month;

    /// <summary>
    /// 天
    /// </summary>
    public int day;

    /// <summary>
    /// 当前天
    /// </summary>
    public int currentDay;

    /// <summary>
    /// 当前月
    /// </summary>
    public int currentMonth;

    /// <summary>
    /// 当前年
    /// </summary>
    public int currentYear;


    /// <summary>
    /// 天数表
    /// </summary>
    public DayRewardConf dayRewardConf;

    /// <summary>
    /// 签到状态
    /// </summary>
    public SignStatus signStatus;



    public bool IsGetted
    {
        get
        {
            return isGetted;
        }
        set
        {
            isGetted = value;
             // Every write recomputes signStatus, even when the value does not change.
             UpdateSignStatus();
        }
    }

    /// <summary>
    /// 是不是已签到
    /// </summary>
    public bool IsSign
    {
        get { return isSign; }
        set {
            isSign = value;
            UpdateSignStatus();
        }
    }
      



    // 检查签到状态

    void UpdateSignStatus()
    {
        SignStatus status = SignStatus.signable;

        if (currentMonth > month)
        {
            if (IsSign)
            {
                status = SignStatus.alreadySign;
            }
            else
            {
                status = SignStatus.OutOfDate;
            }
        }
        else if (currentDay > day)
        {
            if (IsSign)
            {
                status = SignStatus.alreadySign;
            }
            else {
                status = SignStatus.OutOfDate;
            }
        }
        else if (currentDay == day)
        { 
            if (IsSign)
            {
                status = SignStatus.alreadySign;
            }
            else
            {
                status = SignStatus.signable;
            }
        }else if (currentDay < day)
        {
            status = SignStatus.noMatchDate;
        }


        signStatus = status;
    }
}
