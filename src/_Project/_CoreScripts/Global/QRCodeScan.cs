/*
 * Starts a barcode scan in the Android activity. When Save receives the result, it keeps the
 * second '|'-separated field and runs the stored callback once.
 */
using System;
using UnityEngine;

public class QRCodeScan : SingletonBase<QRCodeScan>
{
    public string ScanResult;
    public Action CALLBACK;

    public void Start(Action CallBack = null)
    {
        string ret = string.Empty; ;
        CALLBACK = CallBack;
        if (Global.IsDebug)
        {
            PopManager.ShowSimpleItem("安卓正在开启二维码扫描");
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                // The argument passed is always an empty string.
                jo.Call("StartBarcode", ret);
            }
            else
            {
                PopManager.ShowSimpleItem("currentActivity 不存在", POP_TYPE.IMPORTANT, 5f);
            }
        }
        else
        {
            PopManager.ShowSimpleItem("com.unity3d.player.UnityPlayer 不存在", POP_TYPE.IMPORTANT, 5f);
        }
    }

    public void Save(string scanResult)
    {
        // The string needs at least one '|', or val[1] is out of range. For example, "x|abc"
        // stores "abc".
        string[] val = scanResult.Split('|');
        ScanResult = val[1];
        if (CALLBACK != null)
        {
            CALLBACK();
            CALLBACK = null;
        }
    }
}
