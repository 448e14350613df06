/*
 * Builds one TeamActivityItem for each team-linked ActivityDef whose start/end window contains the
 * server time. Each row is cloned from the template "Item" and stacked 80 units apart. Rows are
 * keyed by def id so Refresh can push model progress into the matching row. The first def in the
 * window supplies the show time and description.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamActivityPanel : MonoBehaviour {
    private Dictionary<uint, TeamActivityItem> _activityItemDic;
    private RectTransform _content;
    private List<ActivityDef> _defList;
    private ActivityDef _firstDef;
    void Awake() {
        _activityItemDic = new Dictionary<uint, TeamActivityItem>();
        _defList = ActivityConfig.GetActivityList((uint)EnumActivityLinkType.Team);
        _content = transform.FindChild("ScrollRect/Viewport/Content") as RectTransform;
        GameObject activityItemModel = _content.FindChild("Item").gameObject;
        int max = _defList.Count;
        int count = 0;

        for (int i = 0; i < max; i++) {
            DateTime endTime = Convert.ToDateTime(_defList[i].endTime);
            double endSecond = LocalTime.GetSeconds(endTime);

            DateTime startTime = Convert.ToDateTime(_defList[i].startTime);
            double startSecond = LocalTime.GetSeconds(startTime);

            // Defs outside the window are skipped; a server time equal to the start or end still
            // counts as open.
            if (TimeManager.ServerTime < startSecond || TimeManager.ServerTime > endSecond) {
                continue;
            }
            // The first open def in config order.
            if (_firstDef == null) {
                _firstDef = _defList[i];
            }
            RectTransform go = UnityEngine.Object.Instantiate(activityItemModel).transform as RectTransform;
            go.SetParent(_content, false);
            go.gameObject.SetActive(true);
            // Row offsets are -44, -124, -204 … for count 0, 1, 2.
            go.anchoredPosition = new Vector2(0, count * -80 - 44);
            TeamActivityItem item = go.gameObject.AddComponent<TeamActivityItem>();
            // Dictionary.Add throws if two open defs share an id.
            _activityItemDic.Add(_defList[i].id, item);
            item.SetDef(_defList[i]);
            count++;
        }

        Vector2 sizeDelta = _content.sizeDelta;
        // The content height covers all rows so the scroll range fits, e.g. 3 rows give 240.
        sizeDelta.y = count * 80;
        _content.sizeDelta = sizeDelta;
    }

    public string GetShowTime() {
        if (_firstDef == null) {
            // With no open def this falls back to the first configured def, so _defList must not
            // be empty.
            return _defList[0].showTime;
        }
        return _firstDef.showTime;
    }

    public string GetDesc() {
        if (_firstDef == null) {
            return _defList[0].desc;
        }
        return _firstDef.desc;
    }

    public void Show() {
        this.gameObject.SetActive(true);
    }

    public void Refresh() {
        int max = SingletonBase<TeamActivityModel>.Ins.Datas.Count;
        for (int i = 0; i < max; i++) {
            TeamActivityItem ac = null;
            // Model entries without a matching row are ignored.
            if (_activityItemDic.TryGetValue(SingletonBase<TeamActivityModel>.Ins.Datas[i].Id, out ac)) {
                ac.SetData(SingletonBase<TeamActivityModel>.Ins.Datas[i]);
            }
        }
    }

    public bool HasOpen() {
        // True only if at least one activity was open when Awake ran.
        return _activityItemDic.Count > 0;
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    void OnDestroy() { }
}
