/*
 * At Awake, clones a hidden template once per daily task of every EnumTaskType value and indexes
 * the rows by task ID. Show activates the view and sends a GetDailyTaskInfos request. The reply is
 * stored in DailyActivityModel, and each entry is pushed to the row with the same ID. The reply
 * listener is added in Awake and removed in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using usercmd;

public class DailyTaskView : MonoBehaviour
{
    private Dictionary<uint, DailyActivityItem> _itemDic;

    private void Awake()
    {
        _itemDic = new Dictionary<uint, DailyActivityItem>();

        Transform content = transform.FindChild("ScrollRect/Viewport/Content");
        GameObject itemModel = content.FindChild("Item").gameObject;
        // The template stays inactive so only clones show; each clone is activated below.
        itemModel.SetActive(false);

        foreach (DailyDef.EnumTaskType type in Enum.GetValues(typeof(DailyDef.EnumTaskType)))
        {
            List<DailyDef> list = DailyConfig.GetTaskList(type);
            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = Instantiate(itemModel);
                go.name = "Item" + list[i].id;
                // Passing false keeps the template's local layout rather than its world position.
                go.transform.SetParent(content, false);
                go.SetActive(true);
                DailyActivityItem item = go.AddComponent<DailyActivityItem>();
                item.SetDef(list[i]);
                // A task ID repeated across types would throw here.
                _itemDic.Add(list[i].id, item);
            }
        }

        HttpManager.AddCmdListener(MsgType.GetDailyTaskInfos, OnGetDailyTaskInfos);
    }

    public void Show()
    {
        gameObject.SetActive(true);

        RequestTaskInfos();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void RequestTaskInfos()
    {
        HttpManager.Request(HttpManager.CreateWWWForm(MsgType.GetDailyTaskInfos), EnumHTTPHead.Message);
    }

    private void OnGetDailyTaskInfos(BaseEvent evt)
    {
        HttpEvent httpEvt = evt as HttpEvent;
        // A reply without a body leaves the rows as they were.
        if (!httpEvt.HasBody())
            return;

        SingletonBase<DailyActivityModel>.Ins.SetData(httpEvt.GetData<RetActivityInfos>().infos);

        List<RetActivityInfos.ActiviInfo> datas = SingletonBase<DailyActivityModel>.Ins.Datas;
        for (int i = 0; i < datas.Count; i++)
        {
            DailyActivityItem item;
            // Entries whose ID has no row are ignored.
            if (_itemDic.TryGetValue(datas[i].Id, out item))
                item.SetData(datas[i]);
        }
    }

    private void OnDestroy()
    {
        HttpManager.RemoveCmdListener(MsgType.GetDailyTaskInfos, OnGetDailyTaskInfos);
    }
}
