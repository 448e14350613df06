/*
 * Hosts the find-player panel with two tabs, a search page and a nearby page, each opened through
 * its toggle. Showing selects the first tab and asks GPSInfo for a location. Closing turns every
 * tab off and, when the panel was opened with a UIMessage, shows the module named in its JumpBack.
 * Follow requests go through the FriendDataFindPlayer singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendUIFindPlayer : AppModule
{
    public GameObject TROOT;
    public Button BtnClose;
    public Button BtnSaoYoSao;
    public ToggleGroup INDEXGROUP;

    public List<Toggle> INDEXES = new List<Toggle>();
    public List<FriendPage> PAGES = new List<FriendPage>();
    public UIScale SCALER = new UIScale();

    public LogPlayerInfo LOGFINDRESULT;

    private void LateUpdate()
    {
        SCALER.Update();
    }

    protected override void OnInit()
    {
        SingletonBase<FriendDataFindPlayer>.Ins.Setup(this);

        RectTransform ROOT = transform.Find("Bg1").GetComponent<RectTransform>();
        SCALER.Online(ROOT, 0.8f, 1.0f);
        BtnClose = transform.Find("Bg1/BtnClose").GetComponent<Button>();
        BtnClose.onClick.AddListener(OnHide);
        INDEXGROUP = transform.Find("Bg1/INDEX").GetComponent<ToggleGroup>();
        INDEXES.Add(transform.Find("Bg1/INDEX/Index1").GetComponent<Toggle>());
        INDEXES.Add(transform.Find("Bg1/INDEX/Index2").GetComponent<Toggle>());
        PAGES.Add(transform.Find("Bg1/PAGE/Page1").gameObject.AddComponent<FriendPageFind>());
        PAGES.Add(transform.Find("Bg1/PAGE/Page2").gameObject.AddComponent<FriendPageNear>());

        LOGFINDRESULT = transform.Find("Bg1/LogPlayerInfo").gameObject.AddComponent<LogPlayerInfo>();
        LOGFINDRESULT.Online(this);
        // Toggles and pages are paired by index, so Index1 opens Page1 and Index2 opens Page2;
        // each page gets OnAwake before its toggle is wired.
        for (int i = 0; i < INDEXES.Count; i++)
        {
            if (i < PAGES.Count)
            {
                PAGES[i].OnAwake();
                INDEXES[i].onValueChanged.AddListener(PAGES[i].Open);
            }
        }
    }

    protected override void OnShow()
    {
        //默认INDEX选择
        INDEXES[0].isOn = true;
        SingletonBase<GPSInfo>.Ins.GetGPS(GPSInfo.Tips.Location, null);
        Open();
    }

    protected override void OnHide()
    {
        Close();
    }

    public void Open()
    {
        SCALER.Open();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        // With every toggle off, the next OnShow setting isOn to true is a real change, so the
        // first page's Open fires again.
        INDEXGROUP.SetAllTogglesOff();
        SCALER.Close();
        gameObject.SetActive(false);
        // FriendUIRelation passes a UIMessage whose JumpBack is FRIEND_RELATION, so closing after
        // a visit from there reopens the relation panel.
        if(data != null)
        {
            ModuleManager.Show(((UIMessage)data).JumpBack, null);
        }
    }

    public void Follow(usercmd.RetSearchUser player)
    {
        SingletonBase<FriendDataFindPlayer>.Ins.RequestFollow(player);
    }

    public void FollowOver()
    {

    }
}
