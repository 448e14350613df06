/*
 * Shows one tabbed section of the profile screen. It has four sub-panels (data, history, recent,
 * honor) and four toggle buttons, Btn_0 to Btn_3, each matched to the sub-panel at the same index.
 * A click finds the button's position in btnList, and SelectBtn hides the current sub-panel and
 * shows the chosen one. prevIndex makes a repeated click on the selected tab do nothing. Show
 * hides all sub-panels and selects tab 0. Hide resets prevIndex to -1 so that the next Show's
 * selection is not skipped by that guard.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using usercmd;
using DG.Tweening;

public class GameInfoPanel : IProfilePanel
{
    private Transform mainTran;
    private List<IProfilePanel> panelList;
    private List<GameObject> btnList;
    private IProfilePanel currentPanel;

    private int prevIndex = -1;
    public GameInfoPanel(Transform obj, bool isMine = true)
    {
        mainTran = obj;

        panelList = new List<IProfilePanel>();
        panelList.Add(new GameDataPanel(obj.FindChild("Data")));
        panelList.Add(new GameHistoryPanel(obj.FindChild("History"), true));
        panelList.Add(new GameRecentPanel(obj.FindChild("Recent")));
        panelList.Add(new GameHonorPanel(obj.FindChild("Honor"), true));

        btnList = new List<GameObject>();
        Transform group = obj.FindChild("ToggleGroup");
        // The loop count matches the four entries in panelList, so button i selects panelList[i].
        // Adding a tab needs both a new panel and a new Btn_ child.
        for (int i = 0; i < 4; i++)
        {
            GameObject btn = group.FindChild("Btn_" + i).gameObject;
            btnList.Add(btn);
            EventTriggerListener.Get(btn.gameObject).onClick = OnBtnClick;
        }
    }

    public void SetIsMine(bool b)
    {
    }

    private void OnBtnClick(GameObject obj)
    {
        int index = btnList.IndexOf(obj);
        SelectBtn(index);
    }

    private void SelectBtn(int index)
    {
        if (index != prevIndex)
        {
            foreach (GameObject obj in btnList)
            {
                // A button's Image child is visible while its tab is unselected. All of them are
                // switched on first, then only the chosen button's Image is turned off.
                obj.transform.FindChild("Image").gameObject.SetActive(true);
            }
            btnList[index].transform.FindChild("Image").gameObject.SetActive(false);
            if (currentPanel != null)
            {
                currentPanel.Hide();
            }
            currentPanel = panelList[index];
            currentPanel.Show();
            prevIndex = index;
        }
    }

    public void Show()
    {
        mainTran.gameObject.SetActive(true);
        HideAll();
        SelectBtn(0);
    }

    private void HideAll()
    {
        foreach (IProfilePanel panel in panelList)
        {
            panel.Hide();
        }
    }

    public void Hide()
    {
        prevIndex = -1;
        mainTran.gameObject.SetActive(false);
        HideAll();
    }

    public void Destroy()
    {
        Hide();
        panelList.Clear();
        btnList.Clear();
    }
}
