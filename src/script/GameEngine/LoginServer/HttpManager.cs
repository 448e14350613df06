/*
 * Sends signed command forms over HTTP and dispatches each reply as an event keyed by its command
 * id. A caller builds a form with CreateWWWForm and passes it to Request, which runs Post as a
 * coroutine on MainEntry. Post sends the form to the configured ip and port with the shared
 * cookies, parses the reply's command id and body, shows a tip for error replies, and dispatches
 * to listeners registered through AddCmdListener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class HttpManager
{
    public static string ip;
    public static string port;
    public static Dictionary<string, string> cookies;

    private static EventDispatcher _dispatcher = new EventDispatcher();

    public static WWWForm CreateWWWForm(usercmd.MsgType cmd)
    {
        WWWForm form = new WWWForm();
        form.AddField("c", (int)cmd);
        // The sign is the MD5 of LoginManager.MD5KEY followed by the command number in decimal,
        // then URL-escaped.
        form.AddField("sign", Uri.EscapeDataString(GeneralUtils.ToMd5(LoginManager.MD5KEY + (int)cmd)));
        return form;
    }

    public static void Request(WWWForm form, EnumHTTPHead head = EnumHTTPHead.Message)
    {
        MainEntry.Instance.StartCoroutine(Post(form));
    }

    public static void RequestReportBug(WWWForm form, string url)
    {
        WWW www = new WWW(url, form.data);
        if (www.error != null)
        {
            Debug.Log("report bug fail... error is: " + www.error);
        }
    }

    private static IEnumerator Post(WWWForm form)
    {
        // ip and port must be set before the first Request; the path is always /msg.
        WWW www = new WWW("http://" + ip + ":" + port + "/msg", form.data, cookies);
        yield return www;

        if (www.error != null)
        {
            Debug.Log("http request fail... error is: " + www.error);
            yield break;
        }
        ByteArray receiveBytes = new ByteArray();
        receiveBytes.WriteBytes(www.bytes, 0);
        ReceivePackage pack = CmdUtil.ParseCmd(receiveBytes);
        HttpEvent evt = new HttpEvent(pack.CmdID.ToString(), pack.BodyStream);
        // Error replies are still dispatched afterwards, so ErrorMsg listeners receive them as
        // well.
        if (pack.CmdID == (int)usercmd.MsgType.ErrorMsg)
        {
            usercmd.RetErrorMsg errorMsg = evt.GetData<usercmd.RetErrorMsg>();
            Debug.Log("http error code:" + errorMsg.RetCode + " para:" + errorMsg.Params);
            PopManager.ShowSimpleItem(LoginServerErrorCode.GetTips(errorMsg.RetCode), POP_TYPE.Normal, 1.5f);
        }
        _dispatcher.DispatchEventInstance(evt);
    }

    public static void AddCmdListener(usercmd.MsgType cmd, Action<BaseEvent> listener)
    {
        _dispatcher.AddEventListener(((int)cmd).ToString(), listener);
    }

    public static void RemoveCmdListener(usercmd.MsgType cmd, Action<BaseEvent> listener)
    {
        _dispatcher.RemoveEventListener(((int)cmd).ToString(), listener);
    }
}
