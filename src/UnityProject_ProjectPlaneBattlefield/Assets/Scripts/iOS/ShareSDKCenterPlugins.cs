/*
 * Sends game share requests to two back ends. The two-argument Share and one-argument ShareImage
 * call methods on the current Android activity through UnityPlayer. The overloads that take a
 * PlatformType build a ShareContent and pass it to the ShareSDK component on the object named
 * Main. Results from that path arrive in ShareResultHandler, which on success dispatches
 * SHARE_SUCCESS through LoginManager.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using cn.sharesdk.unity3d;
using System;

public class ShareSDKCenterPlugins : SingletonBase<ShareSDKCenterPlugins>
{
    private ShareSDK ssdk;
    public ShareSDKCenterPlugins()
    {

    }
    private static string OFFICIAL_URL = "http://www.jungle-game.example/";

    public void ShareImage(string imagePath)
    {
        Debug.Log("Share imagePath, " + imagePath);
        AndroidJavaClass jb = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jb != null)
        {
            AndroidJavaObject jo = jb.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                // Passes the image path to the activity's showImageShare method.
                jo.Call("showImageShare", imagePath);
            }
        }
    }

    public void Share(ulong id, string account)
    {
        Debug.Log("Share uid, " + id + " account, " + account);
        AndroidJavaClass jb = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jb != null)
        {
            AndroidJavaObject jo = jb.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                // Joins id and account with a pipe: id 42 and account "abc" send "42|abc".
                jo.Call("showShare", id + "|" + account);
            }
        }
    }

    public void ShareImage(PlatformType type, string imagePath)
    {
        Debug.Log("ShareImage type, " + type + " imagePath, " + imagePath);
        ShareContent texttContent = new ShareContent();
        texttContent.SetImagePath(imagePath);
        texttContent.SetShareType(2);
        // The component is looked up and the handler reassigned on each call, so the handler is in
        // place before ShareContent runs.
        ssdk = GameObject.Find("Main").GetComponent<ShareSDK>();
        ssdk.shareHandler = ShareResultHandler;
        ssdk.ShareContent(type, texttContent);
    }

    public void Share(ulong uid, string account, PlatformType type)
    {
        Debug.Log("Share uid, " + uid + " account, " + account + " type, " + type);
        // Escaped for the query string: "a b@c" becomes "a%20b%40c".
        account = Uri.EscapeDataString(account);
        ShareContent texttContent = new ShareContent();
        // Only SinaWeibo gets the link appended to the text. The other platforms receive it
        // through SetUrl alone.
        if (type == PlatformType.SinaWeibo)
        {
            texttContent.SetText("模拟丛林，强者生存，准备好了么？让我们向着食物链顶端进发吧！ " + OFFICIAL_URL + "cl/index_ms_az.html?id=" + uid + "&Account=" + account);
        }
        else
        {
            texttContent.SetText("模拟丛林，强者生存，准备好了么？让我们向着食物链顶端进发吧！");
        }
        
        texttContent.SetImageUrl("http://download.jungle-game.example/images/1.png");
        
        texttContent.SetTitle("丛林大作战，体验动物进化之路！");
        texttContent.SetUrl(OFFICIAL_URL + "cl/index_ms_az.html?id=" + uid + "&Account=" + account);

        texttContent.SetComment("模拟丛林，强者生存，准备好了么？让我们向着食物链顶端进发吧！");
        
        texttContent.SetShareType(4);
        ssdk = GameObject.Find("Main").GetComponent<ShareSDK>();
        ssdk.shareHandler = ShareResultHandler;
        ssdk.ShareContent(type, texttContent);
    }
    
    /// <summary>
    /// Success logs the result as JSON and raises SHARE_SUCCESS. Fail shows error_msg in a popup
    /// and logs the error. Cancel only logs.
    /// </summary>
    void ShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        Debug.Log("ShareResultHandler state:" + state);
        if (state == ResponseState.Success)
        {
            Debug.Log("share result, " + MiniJSON.jsonEncode(result));
            LoginManager.DispatchEvent("SHARE_SUCCESS", null);
        }
        else if (state == ResponseState.Fail)
        {
            PopManager.ShowSimpleItem(result["error_msg"].ToString(), POP_TYPE.NORMAL);
            Debug.Log("fail...error code=" + result["error_code"] + ";error msg=" + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            Debug.Log("share cancel");
        }
    }
}
