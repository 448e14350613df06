/*
 * Shows the survival-mode result from a MessageLiveGameOver: survival time, the remaining count
 * and up to six reward items. The six ItemIcon slots are looked up once in OnInit under the names
 * Item1 to Item6. Each show fills the first datas.Count slots and hides the others. Quit hides the
 * panel, closes the socket and returns to the UI stage, while Share opens the screenshot panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using usercmd;
using System;
using Protocols;
using DG.Tweening;
public class SurvivalBattleResultPanel : AppModule
{
    Button _quitBtn;
    Button _shareBtn;

    Text _surviveTxt;
    Text _leftLifeTxt;

    List<ItemIcon> _rewardList;

    protected override void OnInit()
    {
        base.OnInit();

        _quitBtn = transform.FindChild("mainPanel/QuitBtn").GetComponent<Button>();
        _shareBtn = transform.FindChild("mainPanel/ShareBtn").GetComponent<Button>();

        _surviveTxt = transform.FindChild("mainPanel/TxtSurviveTime").GetComponent<Text>();
        _leftLifeTxt = transform.FindChild("mainPanel/TxtLeftLife").GetComponent<Text>();

        _rewardList = new List<ItemIcon>();
        // The loop runs from 1 to 6 inclusive to match the child names; list index 0 therefore
        // holds Item1.
        for (int i = 1; i <= 6; i++) 
        {
            ItemIcon item = transform.FindChild("mainPanel/RewardContent/Item" + i).gameObject.AddComponent<ItemIcon>();
            _rewardList.Add(item);
        }

        _quitBtn.onClick.AddListener(OnQuit);
        _shareBtn.onClick.AddListener(OnShare);
    }

    protected override void OnShow()
    {
        base.OnShow();
        SetSiblingIndex(999);

        MessageLiveGameOver msg = data as MessageLiveGameOver;

        _surviveTxt.text = StringUtil.WatchFormat(msg.liveTime, false);
        _leftLifeTxt.text = msg.leftNum.ToString();

        // Only six slots exist, so any reward beyond the sixth is not shown. With 4 entries, slots
        // 0 to 3 are filled and slots 4 and 5 are hidden.
        for ( int i = 0; i < 6; i++)
        {
            if (i < msg.datas.Count)
            {
                _rewardList[i].gameObject.SetActive(true);
                _rewardList[i].SetData(msg.datas[i]);
            }
            else 
            {
                _rewardList[i].gameObject.SetActive(false);
            }
        }

        // A remaining count of 10 or more triggers MarkManager.Show.
        if(msg.leftNum >= 10)
        {
            MarkManager.Show();
        }
    }

    void OnQuit() 
    {
        Hide();
        SocketManager.Close();
        StageManager.Show(EnumStageType.UI);
    }

    void OnShare() 
    {
        ModuleManager.Show(ModuleType.SHARESCREENSHOT_PANEL);
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
