/*
 * A singleton store for the latest daily activity list, kept both as received and in a dictionary
 * keyed by Id. It also holds a static flag that DailyPanel reads to open on the sign page.
 */
using UnityEngine;
using System.Collections.Generic;
using usercmd;

public class DailyActivityModel : SingletonBase<DailyActivityModel>
{
    public static bool IsShowRedPointForSign = false;

    private List<RetActivityInfos.ActiviInfo> _data;
    private Dictionary<uint, RetActivityInfos.ActiviInfo> _dic;

    public DailyActivityModel()
    {
        _data = new List<RetActivityInfos.ActiviInfo>();
        _dic = new Dictionary<uint, RetActivityInfos.ActiviInfo>();
    }

    /// <summary>
    /// Replaces the list but only adds to or overwrites the dictionary, so ids absent from a newer
    /// list remain in DatasDic.
    /// </summary>
    public void SetData(List<RetActivityInfos.ActiviInfo> data)
    {
        _data = data;

        int len = _data.Count;
        for (int i = 0; i < len; i++)
        {
            if (_dic.ContainsKey(_data[i].Id))
                _dic[_data[i].Id] = _data[i];
            else _dic.Add(_data[i].Id, _data[i]);
        }
    }

    public bool HasData
    {
        get { return _data != null && _data.Count > 0; }
    }

    public List<RetActivityInfos.ActiviInfo> Datas
    {
        get { return _data; }
    }

    public Dictionary<uint, RetActivityInfos.ActiviInfo> DatasDic
    {
        get { return _dic; }
    }
}
