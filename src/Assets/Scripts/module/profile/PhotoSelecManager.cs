/*
 * Lets the user pick a photo through an Android activity method, then uploads its bytes to the
 * photo server. Browser asks the native side to call OnSelectPhoto on this GameObject by name.
 * OnSelectPhoto reads the file and starts Upload, and a successful upload dispatches uploadSuccess
 * on the shared static dispatcher.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 相册选图并上传
/// </summary>
public class PhotoSelecManager : MonoBehaviour
{
    private static PhotoSelecManager _instance;

    private static EventDispatcher _dispatcher;

    public static PhotoSelecManager Instance
    {
        get
        {
            // Unity's == also treats a destroyed instance as null, so a new GameObject is made in
            // that case too. DontDestroyOnLoad keeps it across scene loads.
            if (_instance == null)
            {
                GameObject go = new GameObject("PhotoSelecManager");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<PhotoSelecManager>();
            }
            return _instance;
        }
    }

    public static EventDispatcher Dispatcher
    {
        get
        {
            if (_dispatcher == null)
            {
                _dispatcher = new EventDispatcher();
            }
            return _dispatcher;
        }
    }

    public static void AddEventListener(string type, Action<BaseEvent> listener)
    {
        Dispatcher.AddEventListener(type, listener);
    }

    public static void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        Dispatcher.RemoveEventListener(type, listener);
    }

    /// <summary>
    /// 打开系统相册，选好后原生层回调 OnSelectPhoto(图片路径)
    /// </summary>
    public void Browser()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The GameObject name and the method name are passed so the native side can address its
        // callback to this object.
        jo.Call("Browser", gameObject.name, "OnSelectPhoto");
    }

    public void OnSelectPhoto(string path)
    {
        // ReadAllBytes throws on a missing or unreadable path, so no upload starts then.
        StartCoroutine(Upload(File.ReadAllBytes(path)));
    }

    private IEnumerator Upload(byte[] bytes)
    {
        WWW www = new WWW(Initiator.instance.PhotoServerAddress, bytes, HttpManager.cookies);
        yield return www;

        // On failure only a log line is written and no event is dispatched, so listeners hear
        // nothing.
        if (www.error != null)
        {
            Debug.Log("upload photo fail... error is: " + www.error);
            yield break;
        }
        Dispatcher.DispatchEvent("uploadSuccess");
    }
}
