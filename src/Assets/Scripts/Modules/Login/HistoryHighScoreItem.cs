/*
 * Shows two best scores for one game mode, formatted by NumToKString. When isOneParam is true the
 * second text is blanked and limit is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using usercmd;

public class HistoryHighScoreItem 
{
    private Text UnlimitTxt;
    private Text LimitTxt;

	public HistoryHighScoreItem(Transform obj)
    {
        UnlimitTxt = obj.transform.FindChild("unlimit/Text").GetComponent<Text>();
        LimitTxt = obj.transform.FindChild("limit/Text").GetComponent<Text>();
    }
    public void SetScores(uint unlimit, uint limit, bool isOneParam = false)
    {
        UnlimitTxt.text = StringUtil.NumToKString(unlimit);
        if (isOneParam)
        {
            LimitTxt.text = string.Empty;
        }
        else
        {
            LimitTxt.text = StringUtil.NumToKString(limit);
        }
    }
}
