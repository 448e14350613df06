/*
 * Static facade for the profile HTTP calls. Each public request method builds a WWWForm for one
 * MsgType, registers a private handler with HttpManager and sends the request. When the reply
 * arrives, the handler first unregisters itself, then reads the typed body from the HttpEvent. It
 * updates shared static state such as UserInfo, playerName or LoginManager's icon fields, and
 * re-broadcasts the result through one lazily created EventDispatcher under the string constants
 * below. The photo calls stash the id in photoID before sending, so an overlapping second call
 * replaces the id the first handler will report.
 */
using System;
using UnityEngine;
using usercmd;

public class ProfileManager
{
    /// <summary>
    /// Event type names used with Dispatcher; listeners passed to AddEventListener must use the
    /// same strings to receive the payloads.
    /// </summary>
    public const string GET_USER_DETAIL_INFO = "getUserDetailInfo";
    public const string GET_USER_HONOR_LIST = "getUserHonorList";
    public const string GET_MATCH_LIST = "getMatchList";
    public const string SET_SIGN_ERROR = "setSignError";
    public const string GET_PHOTO_LIST = "getPhotoList";
    public const string DELETE_PHOTO = "deletePhoto";
    public const string PRAISE_PHOTO = "praisePhoto";
    public const string UN_PRAISE_PHOTO = "unPraisePhoto";
    public const string SET_ICON_SUCCESS = "setIconSuccess";

    /// <summary>
    /// Backing field for Dispatcher, created on first access, so listeners added before any request
    /// attach to the same instance that later dispatches.
    /// </summary>
    static EventDispatcher _dispatcher;
    /// <summary>
    /// Last reply stored by OnGetUserDetail; Hide sets it back to null, so readers must expect null
    /// until the next detail reply.
    /// </summary>
    public static RetSnsDetailInfo UserInfo = null;
    /// <summary>
    /// Set by ShowPanel just before the profile module is shown; the request methods take their own
    /// id parameter instead of reading this.
    /// </summary>
    public static UInt64 playerID;
    public static string playerName;
	/// <summary>
	/// Id of the most recent praise, unpraise or delete request; the handlers dispatch or compare
	/// this shared value, not anything from the reply.
	/// </summary>
	public static string photoID;
    /// <summary>
    /// Thumbnail given to SetIcon; onSetIconScuess copies it into LoginManager.headPassIcon.
    /// </summary>
    public static string miniPic; 
    /// <summary>
    /// Photo id chosen as head icon in SetIcon; OnDelPhoto compares the deleted id against it.
    /// </summary>
    private static string headIconPid;

    public static void AddEventListener(string type, Action<BaseEvent> listener)
    {
        Dispatcher.AddEventListener(type, listener);
    }

    public static void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        Dispatcher.RemoveEventListener(type, listener);
    }

    public static EventDispatcher Dispatcher
    {
        // The first call creates the dispatcher and every later call returns that same instance.
        get
        {
            if (_dispatcher == null)
            {
                _dispatcher = new EventDispatcher();
            }
            return _dispatcher;
        }
    }

    public static void Hide()
    {
        UserInfo = null;
    }

    /// <summary>
    /// The id is stored before the module is shown, so it is already in place while ModuleManager
    /// opens the panel.
    /// </summary>
    public static void ShowPanel(UInt64 id)
    {
        playerID = id;
        ModuleManager.Show(ModuleType.PROFILE_PANEL);
    }

    /// <summary>
    /// Sends the id as field "u"; the parameter shadows the static playerID and is only sent, not
    /// stored.
    /// </summary>
    public static void GetUserDetailInfo(UInt64 playerID)
    {
        WWWForm _wf = HttpManager.CreateWWWForm(MsgType.SnsDetailInfo);
        _wf.AddField("u", playerID.ToString());
        HttpManager.AddCmdListener(MsgType.SnsDetailInfo, OnGetUserDetail);
        HttpManager.Request(_wf, EnumHTTPHead.Message);
    }

    private static void OnGetUserDetail(BaseEvent evt)
    {
        // Unregisters first so one reply is handled once; a null event or empty body is ignored,
        // leaving UserInfo unchanged and dispatching nothing.
        HttpManager.RemoveCmdListener(MsgType.SnsDetailInfo, OnGetUserDetail);
        HttpEvent _httpEvent = evt as HttpEvent;

        if (_httpEvent != null && _httpEvent.HasBody())
        {
            RetSnsDetailInfo _body = _httpEvent.GetData<RetSnsDetailInfo>();
            UserInfo = _body;
            // When the reply is about the logged-in player, the icon index and pass icon are
            // mirrored into LoginManager before listeners are told.
            if (UserInfo.Id == LoginManager.playerId)
            {
                LoginManager.headIconIndex = _body.Icon;
                LoginManager.headPassIcon = _body.PassIcon;
            }
            playerName = _body.NickName;
            Dispatcher.DispatchEvent(GET_USER_DETAIL_INFO, _body);
        }
    }

    public static void GetUserHonor(UInt64 playerID)
    {
        WWWForm _wf = HttpManager.CreateWWWForm(MsgType.HonorList);
        _wf.AddField("u", playerID.ToString());
        HttpManager.AddCmdListener(MsgType.HonorList, OnGetUserHonor);
        HttpManager.Request(_wf, EnumHTTPHead.Message);
    }

    private static void OnGetUserHonor(BaseEvent evt)
    {
        // Same pattern as OnGetUserDetail, but the body is only forwarded and nothing is cached.
        HttpManager.RemoveCmdListener(MsgType.HonorList, OnGetUserHonor);
        HttpEvent _httpEvent = evt as HttpEvent;

        if (_httpEvent != null && _httpEvent.HasBody())
        {
            RetHonorList _body = _httpEvent.GetData<RetHonorList>();
            Dispatcher.DispatchEvent(GET_USER_HONOR_LIST, _body);
        }
    }

    public static void GetMatchList(UInt64 playerID)
    {
        WWWForm _wf = HttpManager.CreateWWWForm(MsgType.MatchList);
        _wf.AddField("u", playerID.ToString());
        HttpManager.AddCmdListener(MsgType.MatchList, OnGetMatchList);
        HttpManager.Request(_wf, EnumHTTPHead.Message);
    }

    private static void OnGetMatchList(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.MatchList, OnGetMatchList);
        HttpEvent _httpEvent = evt as HttpEvent;

        // An empty reply means no recent matches: a fixed popup text is shown and GET_MATCH_LIST
        // is not dispatched at all.
        if (_httpEvent != null && _httpEvent.HasBody())
        {
            RetMatchList _body = _httpEvent.GetData<RetMatchList>();
            Dispatcher.DispatchEvent(GET_MATCH_LIST, _body);
        }
        else
        {
			PopManager.ShowSimpleItem ("近期尚未进行任何比赛");
        }
    }

    public static void SetUserSign(string str)
    {
        WWWForm _wf = HttpManager.CreateWWWForm(MsgType.SetUserSign);
        // The signature text goes out as field "s"; the reply is never forwarded to listeners.
        _wf.AddField("s", str);
        HttpManager.AddCmdListener(MsgType.SetUserSign, OnSetUserSign);
        HttpManager.Request(_wf, EnumHTTPHead.Message);
    }

    private static void OnSetUserSign(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.SetUserSign, OnSetUserSign);
        HttpEvent _httpEvent = evt as HttpEvent;
       
        if (_httpEvent != null && _httpEvent.HasBody())
        {
        }
       
    }

    public static void UpdateLocation(string str)
    {
        WWWForm _wf = HttpManager.CreateWWWForm(MsgType.UpdateLocalDesc);
        // The text goes out as field "desc"; only a failed or empty reply is surfaced, as a popup.
        _wf.AddField("desc", str);
        HttpManager.AddCmdListener(MsgType.UpdateLocalDesc, OnUpdateLocationDesc);
        HttpManager.Request(_wf, EnumHTTPHead.Message);
    }

    private static void OnUpdateLocationDesc(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.UpdateLocalDesc, OnUpdateLocationDesc);
        HttpEvent _httpEvent = evt as HttpEvent;

        if (_httpEvent != null && _httpEvent.HasBody())
        {
        }
        else
        {
			PopManager.ShowSimpleItem ("网络错误");
        }
    }

    public static void GetPhotoList(UInt64 playerID)
    {
        WWWForm _wf = HttpManager.CreateWWWForm(MsgType.GetPhotoList);
        // This message takes the player id under "t" rather than "u".
        _wf.AddField("t", playerID.ToString());
        HttpManager.AddCmdListener(MsgType.GetPhotoList, OnGetPhotoList);
        HttpManager.Request(_wf, EnumHTTPHead.Message);
    }

    private static void OnGetPhotoList(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.GetPhotoList,OnGetPhotoList);
        HttpEvent _httpEvent = evt as HttpEvent;

        // Unlike the other handlers, an empty body still dispatches GET_PHOTO_LIST with a null
        // payload, so listeners must accept null.
        if (_httpEvent != null)
        {
            if (_httpEvent.HasBody())
            {
                RetPhotoList _body = _httpEvent.GetData<RetPhotoList>();
                Dispatcher.DispatchEvent(GET_PHOTO_LIST, _body);
            }
            else 
            {
                Dispatcher.DispatchEvent(GET_PHOTO_LIST, null);
            }

        }
    }

    public static void LookOverPhoto(string photoID)
    {
        WWWForm _wf = HttpManager.CreateWWWForm(MsgType.ShowPhoto);
        // The photo id is sent as "t"; the reply is consumed without notifying listeners.
        _wf.AddField("t", photoID);
        HttpManager.AddCmdListener(MsgType.ShowPhoto, OnShowPhoto);
        HttpManager.Request(_wf, EnumHTTPHead.Message);
    }

    private static void OnShowPhoto(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.ShowPhoto, OnShowPhoto);
        HttpEvent _httpEvent = evt as HttpEvent;

        if (_httpEvent != null && _httpEvent.HasBody())
        {
           
        }
    }
	 
	public static void PraisePhoto(string pid)
	{
		// Saved before sending so OnPraisePhoto can report which photo it was; the reply body
		// itself is never read.
		photoID = pid;
		WWWForm _wf = HttpManager.CreateWWWForm(MsgType.Praise);
		_wf.AddField("t", pid);
		HttpManager.AddCmdListener(MsgType.Praise, OnPraisePhoto);
		HttpManager.Request(_wf, EnumHTTPHead.Message);
	}
	
	private static void OnPraisePhoto(BaseEvent evt)
	{
		HttpManager.RemoveCmdListener(MsgType.Praise, OnPraisePhoto);
		HttpEvent _httpEvent = evt as HttpEvent;
		
		// Any HttpEvent counts as success here, whether or not it has a body.
		if (_httpEvent != null )
		{
			Dispatcher.DispatchEvent(PRAISE_PHOTO,photoID);
		}
	}

	public static void DelPraisePhoto(string pid)
	{
		// Same flow as PraisePhoto, reporting through UN_PRAISE_PHOTO instead.
		photoID = pid;
		WWWForm _wf = HttpManager.CreateWWWForm(MsgType.DelPraise);
		_wf.AddField("t", pid);
		HttpManager.AddCmdListener(MsgType.DelPraise, OnDelPraisePhoto);
		HttpManager.Request(_wf, EnumHTTPHead.Message);
	}

	private static void OnDelPraisePhoto(BaseEvent evt)
	{
		HttpManager.RemoveCmdListener(MsgType.DelPraise, OnDelPraisePhoto);
		HttpEvent _httpEvent = evt as HttpEvent;
		
		if (_httpEvent != null )
		{
			Dispatcher.DispatchEvent(UN_PRAISE_PHOTO,photoID);
		}
	}

    public static void DelPhoto(string pid)
    {
        photoID = pid;
        WWWForm _wf = HttpManager.CreateWWWForm(MsgType.DelPhoto);
        _wf.AddField("t", pid);
        HttpManager.AddCmdListener(MsgType.DelPhoto, OnDelPhoto);
        HttpManager.Request(_wf, EnumHTTPHead.Message);
    }

    private static void OnDelPhoto(BaseEvent evt)
    {
        HttpManager.RemoveCmdListener(MsgType.DelPhoto, OnDelPhoto);
        HttpEvent _httpEvent = evt as HttpEvent;

        // DELETE_PHOTO carries no payload; if the deleted photo is the current head icon, the
        // account's pass icon is cleared and UpdateAccount is raised on LoginManager.
        if (_httpEvent != null)
        {
            Dispatcher.DispatchEvent(DELETE_PHOTO, null);
            if (photoID == headIconPid)
            {
                LoginManager.headPassIcon = string.Empty;
                LoginManager.DispatchEvent("UpdateAccount", null);
            }

        }

    }

    public static void SetIcon(uint iconIndex,string pid,string Thumb198)
    {
        // Both values are stored before the request so the reply handler and a later OnDelPhoto
        // can use them; fields are u (logged-in player), i (icon index) and p (photo id).
        headIconPid = pid;
        miniPic = Thumb198;
        HttpManager.AddCmdListener(MsgType.SetIcon, onSetIconScuess);
        var _wf = HttpManager.CreateWWWForm(MsgType.SetIcon);
        _wf.AddField("u", LoginManager.playerId.ToString());
        _wf.AddField("i", iconIndex.ToString());
        _wf.AddField("p", pid.ToString());
        HttpManager.Request(_wf, EnumHTTPHead.Message);
    }

    private static void onSetIconScuess(BaseEvent obj)
    {
        // Applies the stored thumbnail without reading the reply, then raises SET_ICON_SUCCESS
        // with no payload.
        LoginManager.headPassIcon = miniPic;
        Dispatcher.DispatchEvent(SET_ICON_SUCCESS, null);
    }
	 
}
