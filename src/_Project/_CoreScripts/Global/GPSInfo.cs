/*
 * Gets the device location through the Android activity and reports it to the server. GetGPS
 * stores a one-shot callback and asks the activity for a location. Save splits the '|'-separated
 * location string into args and, when that succeeds, runs and clears the callback.
 * RequestUpdateLocation uses this chain so the callback posts args as an UpdateLocation request.
 */
using UnityEngine;

/// <summary>
/// 数据源 = SDK
/// </summary>
public class GPSInfo : SingletonBase<GPSInfo>
{
    public string[] args;
    public string[] gpsInfo;

    private System.Action CurCallBack;

    /// <summary>
    /// Each entry's int value is the argument passed to the activity's GetGPS call.
    /// </summary>
    public enum Tips
    {
        Near = 0,
        Yao1Yao = 1,
        Radar = 2,
        Location = 3,
    }

    public void Setup()
    {
        //启动=》立即请求更新位置
        RequestUpdateLocation();
    }

    public void RequestUpdateLocation()
    {
        string test = "1;30.000000;120.000000;021;上海市;1;1";
        GetGPS(GPSInfo.Tips.Location, SDKGetGPSStringCallBack);
    }

    private void SDKGetGPSStringCallBack()
    {
        //定义回调函数
        HttpManager.AddCmdListener(usercmd.MsgType.UpdateLocation, ServerUpdateLocationCallBack);

        //数据POST
        var postData = HttpManager.CreateWWWForm(usercmd.MsgType.UpdateLocation);
        // Reads args in the order Save built it: positions 0 to 3 hold split fields 3, 2, 6 and 7.
        postData.AddField("longitude", args[0]);
        postData.AddField("latitude", args[1]);
        postData.AddField("desc", string.Empty);
        postData.AddField("city", args[2]);
        postData.AddField("citycode", args[3]);
        HttpManager.Request(postData);
    }

    /// <summary>
    /// Only removes the listener, so each reply is handled once and none of its content is read.
    /// </summary>
    private void ServerUpdateLocationCallBack(BaseEvent evt)
    {
        //移除
        HttpManager.RemoveCmdListener(usercmd.MsgType.UpdateLocation, ServerUpdateLocationCallBack);
    }

    public void Save(string gpsString)
    {
        if (gpsString != null && gpsString != string.Empty)
        {
            // Reset first so a string with too few fields leaves args empty and blocks the
            // callback.
            args = new string[] { };

            gpsInfo = gpsString.Split('|');
            // Needs at least eight fields: "a|b|c|d|e|f|g|h" gives args d, c, g, h.
            if (gpsInfo.Length >= 8)
            {
                var lat = gpsInfo[3];
                var lon = gpsInfo[2];
                var city = gpsInfo[6];
                var cityCode = gpsInfo[7];
                args = new string[] { lat, lon, city, cityCode };
            }
            else
            {
                Debug.Log("gpsInfo 异常 长度 < " + gpsInfo.Length);
            }

            //回调函数
            if (CurCallBack != null && args.Length > 0)
            {
                CurCallBack();
                CurCallBack = null;
            }
        }
        else
        {
            PopManager.ShowSimpleItem("GPS数据异常: null 或 length = 0", POP_TYPE.IMPORTANT, 4);
        }
    }

    public void GetGPS(Tips _tip = Tips.Location, System.Action CallBack = null)
    {
        // A later GetGPS replaces a callback that has not run yet.
        CurCallBack = CallBack;

        //参数
        int type = (int)_tip;

        //android
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("GetGPS", type);
    }

    //获取周边位置
    public void GetPoiSearch(int page, int num, string types)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("GetPoiSearch", page, num, types);
    }
}
