/*
 * Singleton cache of activity progress from the server. SetData replaces the list with the given
 * one and upserts each entry into the dictionary by Id. Ids missing from a later list keep their
 * old dictionary entry, so the list and the dictionary can differ.
 */
using System.Collections.Generic;

public class TeamActivityModel : SingletonBase<TeamActivityModel> {
    List<usercmd.RetActivityInfos.ActiviInfo> _data;
    Dictionary<uint, usercmd.RetActivityInfos.ActiviInfo> _dic;
    public TeamActivityModel() {
        _data = new List<usercmd.RetActivityInfos.ActiviInfo>();
        _dic = new Dictionary<uint, usercmd.RetActivityInfos.ActiviInfo>();
    }

    public void SetData(List<usercmd.RetActivityInfos.ActiviInfo> data) {
        // The list is stored by reference, and Datas hands back that same list to the panel's
        // Refresh.
        _data = data;
        int len = _data.Count;
        for (int index = 0; index < len; index++) {
            if (_dic.ContainsKey(_data[index].Id)) {
                _dic[_data[index].Id] = _data[index];
            } else {
                _dic.Add(_data[index].Id, _data[index]);
            }
        }
    }

    public bool HasData {
        // False for a null or an empty list.
        get { return _data != null && _data.Count > 0; }
    }

    public List<usercmd.RetActivityInfos.ActiviInfo> Datas {
        get { return _data; }
    }

    public Dictionary<uint, usercmd.RetActivityInfos.ActiviInfo> DatasDic {
        get { return _dic; }
    }
}
