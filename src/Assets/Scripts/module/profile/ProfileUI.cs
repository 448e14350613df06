/*
 * Hosts three profile panels (home, game info and photos) behind tabs and keeps only one active at
 * a time. Tabs and panels are paired by list position, so the tab at index i shows panelList[i].
 * Switching hides the current panel, sets the new panel's owner flag by comparing the viewed
 * player with the logged-in player, then shows it.
 */
using System;
using cmd;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Utils;

/// <summary>
/// 个人信息界面
/// </summary>
public class ProfileUI : AppModule
{
    private Button closeBtn;

    private IProfilePanel _homePanel;

    private IProfilePanel _gameInfoPanel;

    private IProfilePanel _photoPanel;

    private IProfilePanel currentPanel;

    private List<IProfilePanel> panelList;

    private List<GameObject> tabList;

    /// <summary>
    /// -1 means no panel is shown, so ShowPanel(0) is never skipped as a repeat.
    /// </summary>
    private int currentIndex = -1;

    protected override void OnInit()
    {
        Transform homePanel = transform.FindChild("Home");

        Transform gamePanel = transform.FindChild("Game");

        Transform photoPanel = transform.FindChild("Photo");

        _homePanel = new HomePanel(homePanel);

        _gameInfoPanel = new GameInfoPanel(gamePanel);

        _photoPanel = new PhotoPanel(photoPanel);


        panelList = new List<IProfilePanel>();

        panelList.Add(_homePanel);

        panelList.Add(_gameInfoPanel);

        panelList.Add(_photoPanel);


        tabList = new List<GameObject>();

        tabList.Add(transform.FindChild("homeTab").gameObject);

        tabList.Add(transform.FindChild("gameTab").gameObject);

        // The photo tab is registered only when PhotoCndUrl is non-empty; otherwise it is hidden
        // below, which leaves two tabs.
        if (Initiator.instance.PhotoCndUrl != string.Empty)
        {
            tabList.Add(transform.FindChild("photoTab").gameObject);
        }

        foreach (var tab in tabList)
        {
            EventTriggerListener.Get(tab).onClick = ClickTab;
        }

        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();

        closeBtn.onClick.AddListener(Hide);

        if (Initiator.instance.PhotoCndUrl == string.Empty)
        {
            transform.FindChild("photoTab").gameObject.SetActive(false);
        }
    }

    private void ClickTab(GameObject obj)
    {
        int index = tabList.IndexOf(obj);
        ShowPanel(index);
    }

    /// <summary>
    /// Clicking the active tab does nothing; otherwise each tab's select and unselect images are
    /// set so only the tab at index is marked.
    /// </summary>
    private void ShowPanel(int index)
    {
        if (index == currentIndex)
        {
            return;
        }

        int tabCount = tabList.Count;
        for (int i = 0; i < tabCount; i++)
        {
            Transform tab = tabList[i].transform;

            GameObject selectImg = tab.FindChild("selectImg").gameObject;

            GameObject unSelectImg = tab.FindChild("unSelectImg").gameObject;

            selectImg.SetActive(i == index);

            unSelectImg.SetActive(i != index);
        }
        if (currentPanel != null)
        {
            currentPanel.Hide();
        }


        IProfilePanel profilePanel = panelList[index];
        // Must come before Show, because PhotoPanel reads this flag when its list arrives.
        profilePanel.SetIsMine(ProfileManager.playerID == LoginManager.playerId);
        profilePanel.Show();

        currentPanel = profilePanel;

        currentIndex = index;
    }

    /// <summary>
    /// Hides every panel and resets the index, so the home tab opens fresh each time the module
    /// appears.
    /// </summary>
    protected override void OnShow()
    {
        foreach (var panel in panelList)
        {
            panel.Hide();
        }

        currentIndex = -1;
        ShowPanel(0);
    }

    protected override void OnHide()
    {
        if (currentPanel != null)
        {
            currentPanel.Hide();
        }


    }

    protected override void OnDestroy()
    {
        Hide();
        foreach (var panel in panelList)
        {
            panel.Destroy();
        }
        panelList.Clear();

        tabList.Clear();
    }
}
