/*
 * Runs the client login and room-entry steps over HTTP and sockets, keeping the session in static
 * fields. Login stores the trimmed credentials and starts a coroutine that posts command 1 to the
 * login server. On success that coroutine saves the account, sets the clock and keeps the cookie,
 * then command 2 fetches the team gate address and key and a team login is sent over the socket.
 * Failed HTTP attempts alternate between the configured server and a reserve address read from a
 * CDN XML file. TryInRoom posts command 3 with the same cookie, connects the room socket and
 * reports results through a private dispatcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Gamelogic.Extensions;
using UnityEngine;


public class LoginManager
{
    /// <summary>
    /// PlayerPrefs keys: InitAccountCache reads account, password and name by these keys, and
    /// SaveAccount writes account and password.
    /// </summary>
    public const string LOCAL_ACCOUNT = "LOCAL_WOB_UNITY_ACCOUNT";
    public const string LOCAL_PASSWORD = "LOCAL_PASSWORD";
    public const string LOCAL_NAME = "LOCAL_NAME";
    public const string LOCAL_DEVICE_NO = "LOCAL_DEVICE_NO";

    public const string LOCAL_BINDPHONE = "LOCAL_MOPE_BINDPHONE";

    /// <summary>
    /// Signing prefix: each request sends the MD5 of this string followed by its command number as
    /// text, so command 1 hashes MD5KEY + "1"; the sign does not depend on the other form fields.
    /// </summary>
    public const string MD5KEY = "MD5_SIGN_KEY_PLACEHOLDER";

    public static string DefaultIP = string.Empty;
    public static string DefaultPORT = string.Empty;
    public static string CDN_IP;
    public static string CDN_PORT;
    public static string CDN_SERVERNAME;
    public static string IP;
    /// <summary>
    /// Replaced by the id from a successful login reply.
    /// </summary>
    public static ulong playerId = 123456789;
    public static string Account = string.Empty;
    public static string DeviceModel = string.Empty;
    public static string DeviceNo = string.Empty;
    /// <summary>
    /// Holds either text typed by the user or a 32-character value that was stored or issued by the
    /// server; RequestLoginRequest tells the two apart by length alone.
    /// </summary>
    public static string Password = string.Empty;
	/// <summary>
	/// Set from a successful login reply and cleared by the first-login fallback after an error
	/// reply.
	/// </summary>
	public static string PasswordByServer = string.Empty;
	public static string Name = string.Empty;
	public static uint playerRankLv = 0;
	public static uint playerRankScore = 0;
    public static uint playerMaxRank = 0;
    public static uint local = 0;
	public static ObservedValue<string> phoneNum = new ObservedValue<string>(string.Empty);
    private const int team = 1;
    public static uint sex = 0;
    public static uint age = 0;
    public static uint headIconIndex = 1;
    public static string headPassIcon = string.Empty;
	public static List<uint> activedHeadIconList = new List<uint>();
    public static List<uint> achlistList = new List<uint>();
	public static ObservedValue<uint> jiangguo = new ObservedValue<uint>(0);
	public static ObservedValue<uint> mushRoom = new ObservedValue<uint>(0);
	public static ObservedValue<uint> speeker = new ObservedValue<uint>(0);

    public static readonly List<uint> defaultActivedHeadIconList = new List<uint>() {1,2,3,4,5,6,7,8 };
	/// <summary>
	/// Substituted when the login reply carries a head icon below 1.
	/// </summary>
	public static readonly uint defaultHeadIconIndex = 1;
	/// <summary>
	/// Map id forced by TryInTeamRoom, which gets no scene from a server reply.
	/// </summary>
	public static readonly uint defaultTeamBattleMapId =1101;
	public static string PORT; 
    public static string Version = "1.0.0";

    public static uint frame = 0;

    /// <summary>
    /// Team gate address and key from the command 2 reply; the key is sent in ReqTeamLogin once the
    /// team socket connects.
    /// </summary>
    private static string _teamServerAddress;
    /// <summary>
    /// Room socket address and key, set by either TryInRoom overload or by TryInTeamRoom before
    /// connecting; roomServerKey exposes the key.
    /// </summary>
    private static string _roomServerAddress;
    private static string _teamServerkey;
    private static string _roomServerkey;
    /// <summary>
    /// Holds the SET-COOKIE header of the successful login reply under the name COOKIE; commands 2
    /// and 3 send it, so they belong after a successful login.
    /// </summary>
    private static Dictionary<string, string> _cookies;

    /// <summary>
    /// Counts consecutive failed login HTTP attempts; its parity picks the next path, and any reply
    /// from the server resets it to 0.
    /// </summary>
    private static int _reloginTimes;

    public static bool isLeaveBattleByTeamInvite = false;
    public static ulong currentTeamInviteId = 0;
    /// <summary>
    /// Sent as switchacc, 1 or 0, in the login form; each Login call overwrites it.
    /// </summary>
    private static bool isSwitchacc=false;
    private static ulong maxTryLoginCount = 5;
    public static ObservedValue<bool> headIconRedPointShow = new ObservedValue<bool>(false);
    public static bool pubWechatRQCodeReward = false;

    /// <summary>
    /// Trims both arguments and starts the login coroutine on the configured server; Name and
    /// DeviceNo are sent with whatever values they already hold.
    /// </summary>
    public static void Login(string account, string passWord,bool isSwitChacc = false)
    {
        DeviceModel = SystemInfo.deviceModel;
        Debug.Log("DeviceModel: " + SystemInfo.deviceModel);

        Account = account.Trim();
        Password = passWord.Trim();
        isSwitchacc = isSwitChacc;
        MainEntry.Instance.StartCoroutine(RequestLoginRequest(Initiator.instance.serverIP, Initiator.instance.serverPort));
    }

    /// <summary>
    /// Restores name, account and password from PlayerPrefs. A stored name that is blank after
    /// trimming is replaced by StringUtil.GetName(), absent keys leave current values unchanged,
    /// and any exception is logged and swallowed.
    /// </summary>
    public static void InitAccountCache()
    {
        try
        {
            if (PlayerPrefs.HasKey(LOCAL_NAME))
            {
                if (string.IsNullOrEmpty(PlayerPrefs.GetString(LOCAL_NAME).Trim()))
                {
                    Name = StringUtil.GetName();
                }
                else
                {
                    Name = PlayerPrefs.GetString(LOCAL_NAME);
                }
            }
            if (PlayerPrefs.HasKey(LOCAL_ACCOUNT))
            {
                Account = PlayerPrefs.GetString(LOCAL_ACCOUNT);
            }
            if (PlayerPrefs.HasKey(LOCAL_PASSWORD))
            {
                Password = PlayerPrefs.GetString(LOCAL_PASSWORD);
            }
        }
        catch
        {
            Debug.Log("Get Local Account Error....");
        }
    }     
    
    public static void ClearAccountCache()
    {
    }  

    /// <summary>
    /// Persists only account and password; the name is not written back here.
    /// </summary>
    public static void SaveAccount()
    {
        try
        {
            PlayerPrefs.SetString(LOCAL_ACCOUNT, Account);
            PlayerPrefs.SetString(LOCAL_PASSWORD, Password);
        }
        catch
        {
            Debug.Log("Save Local Account Error....");
        }
    }  

    /// <summary>
    /// Makes one login attempt against ip:port and, by outcome, starts another attempt, starts the
    /// team address request, or stops.
    /// </summary>
    private static IEnumerator RequestLoginRequest(string ip, string port)
    {
        WWWForm form = new WWWForm();
        form.AddField("c", 1);
		// With the debug account option on, an empty account is sent in place of the cached one.
		if (RoomDebugMgr.Instance != null && RoomDebugMgr.Instance.IsUseDebugAcc)
		{
			form.AddField("a", string.Empty);
		}
		else
		{
			form.AddField("a", Account);
		}
        form.AddField("n", Uri.EscapeDataString(Name));

        // A 32-character password is taken as already hashed and sent unchanged, while any other
        // non-empty value is hashed first. A typed 6-character password is therefore hashed, and
        // an empty one is sent empty.
        if (Password.Length != 32 && Password.Length > 0)
        {
            string passwordOfMd5 = GeneralUtils.ToMd5(Password);
            form.AddField("p", Uri.EscapeDataString(passwordOfMd5));
        }
        else
        {
            form.AddField("p", Uri.EscapeDataString(Password));
        }
        form.AddField("ver", Uri.EscapeDataString(VersionManager.localVersion));
		form.AddField("dev", Uri.EscapeDataString(DeviceNo));
		// The device field is sent as android whatever the running platform.
		string os = "android";
		form.AddField("device", Uri.EscapeDataString(os));
		form.AddField("r", 1);
        form.AddField("phonetype", Uri.EscapeDataString(DeviceModel));
        form.AddField("switchacc", isSwitchacc?1:0);

        string msgMd5 = GeneralUtils.ToMd5(MD5KEY + 1);
        form.AddField("sign", Uri.EscapeDataString(msgMd5));

        // Stores the address actually used, which may be the reserve one, so that commands 2 and 3
        // and HttpManager reach the server that accepted the login.
        IP = ip;
        PORT = port;

        string url = "http://" + IP + ":" + PORT + "/msg";
        Debug.Log("try login... " + url + " account:" + Account + " name:" + Name + " dev:" + DeviceNo+ " switchacc:"+ isSwitchacc);
        WWW www = new WWW(url, form.data);
        yield return www;

        // After more than 10 failures the loading title shows a failure message, but retries go on
        // either way. Parity is checked before the increment: count 0 retries the configured
        // server, 1 goes through ReloadFromCDN, 2 retries directly again, and so on.
        if (www.error != null)
        {
            if (_reloginTimes > 10)
            {
                SceneLoadingPanel.Instance.SetTitle("游戏登录失败，请检查您的网络设置...");
            }
            
            if (_reloginTimes % 2 == 0)
            {
                MainEntry.Instance.StartCoroutine(RequestLoginRequest(Initiator.instance.serverIP,Initiator.instance.serverPort));
            }
            else
            {
                MainEntry.Instance.StartCoroutine(ReloadFromCDN());
            }
            _reloginTimes++;
        }
        else if (www.isDone)
        {
            _reloginTimes = 0;
            ByteArray receiveBytes = new ByteArray();
            receiveBytes.WriteBytes(www.bytes, 0);

            // CmdID 4 marks an error reply whose body is RetErrorMsg; every other id is read as
            // RetLoginMsg.
            ReceivePackage pack = CmdUtil.ParseCmd(receiveBytes);
            if (pack.CmdID == 4)
            {
                usercmd.RetErrorMsg errorMsg = ProtoBuf.Serializer.Deserialize<usercmd.RetErrorMsg>(pack.BodyStream);
                Debug.Log("login error code:" + errorMsg.RetCode + " para:" + errorMsg.Params);
                DispatchEvent("loginError", "登录失败");
                // On a first login these codes show one notice about falling back to a guest
                // account. Otherwise the code-specific message is shown and the cached account and
                // password are restored from PlayerPrefs, replacing the values that just failed.
                if (errorMsg.RetCode == LoginServerErrorCode.ErrorCodeNotExist ||
                    errorMsg.RetCode == LoginServerErrorCode.ErrorCodePass ||
                    errorMsg.RetCode == LoginServerErrorCode.ErrorCodeMaxErr)
                {
                    if (Global.isFirstLogin)
                    {
                        PopManager.ShowSimpleItem("缓存账号不存在,正在尝试用游客账号登录", POP_TYPE.Normal, 1.5f);
                    }
                    else
                    {
                        if (errorMsg.RetCode == LoginServerErrorCode.ErrorCodeNotExist)
                        {
                            PopManager.ShowSimpleItem("账号不存在", POP_TYPE.Normal, 1.5f);
                        }
                        else if (errorMsg.RetCode == LoginServerErrorCode.ErrorCodeMaxErr)
                        {
                            PopManager.ShowSimpleItem("错误次数已达上限，请次日零点后再试", POP_TYPE.Normal, 1.5f);
                        }else if(errorMsg.Params <= 0)
                        {
                            PopManager.ShowSimpleItem("错误次数已达上限，请次日零点后再试", POP_TYPE.Normal, 1.5f);
                        }
                        else
                        {
                            PopManager.ShowSimpleItem("账号或密码错误", POP_TYPE.Normal, 1.5f);
                        }

                        if (PlayerPrefs.HasKey(LOCAL_ACCOUNT))
                        {
                            Account = PlayerPrefs.GetString(LOCAL_ACCOUNT);
                        }
                        if (PlayerPrefs.HasKey(LOCAL_PASSWORD))
                        {
                            Password = PlayerPrefs.GetString(LOCAL_PASSWORD);
                        }
                    }

                }
                else if (errorMsg.RetCode == LoginServerErrorCode.ErrorCodeWhiteList)
                {
                    // Maintenance ends this attempt, skipping the first-login fallback below; the
                    // dialog button calls RetryLogin.
                    AlertUI.Show("服务器维护中，请稍后再试...", RetryLogin, EnumAlertStyle.OK_ONLY,null, "登录", string.Empty);
                    yield break;
                }
                // On a first login every error reply that reaches here clears the credentials and
                // retries at once on the same server with an empty account, which is the guest
                // fallback announced above.
                if (Global.isFirstLogin)
                {
                    Account = string.Empty;
                    Password = string.Empty;
                    PasswordByServer = string.Empty;
                    MainEntry.Instance.StartCoroutine(RequestLoginRequest(IP,PORT));
                }
            }
            else
            {
                usercmd.RetLoginMsg loginMsg = ProtoBuf.Serializer.Deserialize<usercmd.RetLoginMsg>(pack.BodyStream);
                Debug.Log("login success account:" + 
						loginMsg.Account + 
						" id:" + loginMsg.Id + 
						" phoneNum " + loginMsg.tel+ 
						" headIconIndex " + loginMsg.icon );

                // Server values replace the local ones, so Password becomes the server-issued
                // value that SaveAccount then stores.
                Account = loginMsg.Account;
                headPassIcon = loginMsg.PassIcon;
                Password = loginMsg.Password;
                PasswordByServer = loginMsg.Password;
                playerId = loginMsg.Id;
                sex = loginMsg.sex;
                age = loginMsg.age;
                // An icon of 0 from the server becomes defaultHeadIconIndex, 1; any value of 1 or
                // more is kept.
                headIconIndex = loginMsg.icon < 1 ? defaultHeadIconIndex : loginMsg.icon;
				phoneNum.Value = loginMsg.tel;
				playerMaxRank = loginMsg.MaxLevel;
                Global.identity = loginMsg.idcard;

                SaveAccount();

                // TimeNow is integer-divided by 10^9 before being passed on, so a value of
                // 5,000,000,000 gives 5.
                long serverTime = loginMsg.TimeNow / (long)Mathf.Pow(10, 9);
                TimeManager.SetTime(serverTime);

                _cookies = new Dictionary<string, string>();
                // The cookie and address are handed to HttpManager so that its requests share this
                // login session.
                _cookies.Add("COOKIE", www.responseHeaders["SET-COOKIE"]);
                HttpManager.cookies = _cookies;
                HttpManager.ip = IP;
                HttpManager.port = PORT;
                MainEntry.Instance.StartCoroutine(RequestTeamServerAddress());
            }
        }
    }

    /// <summary>
    /// Button callback of the maintenance dialog; it restarts at the configured server, not the
    /// address last tried.
    /// </summary>
    private static  void RetryLogin()
    {
        MainEntry.Instance.StartCoroutine(RequestLoginRequest(Initiator.instance.serverIP, Initiator.instance.serverPort));
    }

    /// <summary>
    /// Requests the team gate address and key with the session cookie (command 2). An error reply
    /// dispatches loginError, while a transport error is only logged and not retried.
    /// </summary>
    private static IEnumerator RequestTeamServerAddress()
    {
        WWWForm form = new WWWForm();
        form.AddField("c", 2);
        string msgMd5 = GeneralUtils.ToMd5(MD5KEY + 2);
        form.AddField("sign", Uri.EscapeDataString(msgMd5));

        string url1 = "http://" + IP + ":" + PORT + "/msg";

        WWW www = new WWW(url1, form.data, _cookies);
        yield return www;

        if (www.error != null)
        {
            Debug.Log("Request Team Server Address fail... error is: " + www.error);
        }
        else if (www.isDone)
        {
            ByteArray receiveBytes = new ByteArray();
            receiveBytes.WriteBytes(www.bytes, 0);
            ReceivePackage pack = CmdUtil.ParseCmd(receiveBytes);
            if (pack.CmdID == 4)
            {
                usercmd.RetErrorMsg errorMsg = ProtoBuf.Serializer.Deserialize<usercmd.RetErrorMsg>(pack.BodyStream);
                Debug.Log("Login error code " + errorMsg.RetCode + " para " + errorMsg.Params);
                DispatchEvent("loginError", "服务器地址获取失败");
            }
            else
            {

                usercmd.RetGateAddr teamAddr = ProtoBuf.Serializer.Deserialize<usercmd.RetGateAddr>(pack.BodyStream);
                _teamServerkey = teamAddr.Key;
                _teamServerAddress = teamAddr.Address;
                Debug.Log("Connect Team Server Adress " + _teamServerAddress);
                ConnectTeamServer();
            }

        }
    }

    /// <summary>
    /// Subscribes before connecting so the connect event is not missed. It reuses the address and
    /// key from the last command 2 reply, and each call adds the listeners again.
    /// </summary>
    public static void ConnectTeamServer()
    {
        TeamSocketManager.AddEventListener("ConnectFaild", OnSocketConnectFail);
        TeamSocketManager.AddEventListener("Connect", OnTeamServerConnect);
        TeamSocketManager.Connect(_teamServerAddress);
    }

    /// <summary>
    /// The reply handler is registered before sending so the login reply is caught; the request
    /// carries the client version, the name and the key from command 2.
    /// </summary>
    private static void OnTeamServerConnect(BaseEvent evt)
    {
        Debug.Log("Team Server Connect Success");
        usercmd.ReqTeamLogin login = new usercmd.ReqTeamLogin();
        login.ClientVer = VersionManager.localVersion;
        login.Name = Name;
        login.Key = _teamServerkey;
        TeamSocketManager.AddCmdListener(usercmd.TeamCmd.Login, OnTeamServerLoginSuccess);
        TeamSocketManager.Send<usercmd.ReqTeamLogin>(usercmd.TeamCmd.Login, login);
    }

    /// <summary>
    /// Clears the first-login flag, which turns off the guest fallback in RequestLoginRequest. It
    /// then unregisters itself and raises the UI event before the general success event.
    /// </summary>
    private static void OnTeamServerLoginSuccess(object obj)
    {
        Global.isFirstLogin = false;
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.Login, OnTeamServerLoginSuccess);
        Debug.Log("Team Server Login Success");
        DispatchEvent("loginSuccessForUI", "LOGIN_SUCCESS_ForUI");
        DispatchEvent("loginSuccess", "LOGIN_SUCCESS");
    }
    
    /// <summary>
    /// Lets only one TryInRoom request run at a time; it is cleared on an HTTP or server error, a
    /// room socket failure, or a successful room connect.
    /// </summary>
    private static bool _isRequsetingInRoom = false;
    
    /// <summary>
    /// Posts command 3 with version, current battle mode, map and ticket count. On success it
    /// stores the room address and key, writes the server's mode, map and ticket count back to
    /// BattleModel and connects the room socket. A call made while a request is pending returns at
    /// once and raises no event.
    /// </summary>
    public static IEnumerator TryInRoom(int useTicketCount = 0)
    {
        if (_isRequsetingInRoom)
        {
            yield break;
        }
        _isRequsetingInRoom = true;

        WWWForm form = new WWWForm();
        form.AddField("c", 3);
        form.AddField("ver", Uri.EscapeDataString(VersionManager.localVersion));
		form.AddField("model", SingletonBase<BattleModel>.Ins.battleMode.ToString());
		form.AddField("scene", SingletonBase<BattleModel>.Ins.mapID.ToString());
        form.AddField("ticketnum", useTicketCount);
        string msgMd5 = GeneralUtils.ToMd5(MD5KEY + 3);
        form.AddField("sign", Uri.EscapeDataString(msgMd5));

        string url1 = "http://" + IP + ":" + PORT + "/msg";
        WWW www = new WWW(url1, form.data, _cookies);
        yield return www;

        if (www.error != null)
        {
            Debug.Log("Request Team Server Address fail... error is: " + www.error);
            DispatchEvent("loginRoomError", "error");
            _isRequsetingInRoom = false;
        }
        else if (www.isDone)
        {
            ByteArray receiveBytes = new ByteArray();
            receiveBytes.WriteBytes(www.bytes, 0);
            ReceivePackage pack = CmdUtil.ParseCmd(receiveBytes);
            if (pack.CmdID == 4)
            {
                usercmd.RetErrorMsg errorMsg = ProtoBuf.Serializer.Deserialize<usercmd.RetErrorMsg>(pack.BodyStream);
                Debug.Log("tryInRoom error code " + errorMsg.RetCode + " para " + errorMsg.Params);
                // Only the rank and ticket-shortage codes show a popup; every error reply still
                // dispatches loginRoomError.
                if (errorMsg.RetCode == LoginServerErrorCode.ErrorCodeSurvivalBattleRankError)
                {
                    PopManager.ShowSimpleItem("段位达到白银V及以才能进入", POP_TYPE.Normal, 1.5f);
                }
                else if (errorMsg.RetCode == LoginServerErrorCode.ErrorCodeObjNum)
                {
                    PopManager.ShowSimpleItem("入场券不足", POP_TYPE.Normal, 1.5f);
                }
                DispatchEvent("loginRoomError", "error");
				_isRequsetingInRoom = false;
            }
            else
            {
                usercmd.RetIntoFRoom roomInfo = ProtoBuf.Serializer.Deserialize<usercmd.RetIntoFRoom>(pack.BodyStream);
                _roomServerAddress = roomInfo.Addr;
                _roomServerkey = roomInfo.Key;

                SingletonBase<BattleModel>.Ins.battleMode = (int)roomInfo.Model;
                SingletonBase<BattleModel>.Ins.mapID = roomInfo.SceneId;
                SingletonBase<BattleModel>.Ins.myTicket = roomInfo.ticketnum;

				Debug.Log("Connect Room Adress " + roomInfo.Addr);
                SocketManager.AddEventListener("Connect", OnConnectRoomSuccess);
                SocketManager.AddEventListener("ConnectFaild", onTryInRoomFail);
                SocketManager.Connect(_roomServerAddress);
            }
        }
    }

    /// <summary>
    /// Does the connect step of TryInRoom for a reply obtained elsewhere. It skips the HTTP request
    /// and the in-progress flag, and does not copy the ticket count.
    /// </summary>
    public static void TryInRoom(usercmd.RetIntoFRoom _retIntoFRoom)
    {
        usercmd.RetIntoFRoom roomInfo = _retIntoFRoom;
        _roomServerAddress = roomInfo.Addr;
        _roomServerkey = roomInfo.Key;

        SingletonBase<BattleModel>.Instance.battleMode = (int)roomInfo.Model;
        SingletonBase<BattleModel>.Instance.mapID = roomInfo.SceneId;

        SocketManager.AddEventListener("Connect", OnConnectRoomSuccess);
        SocketManager.AddEventListener("ConnectFaild", onTryInRoomFail);
        SocketManager.Connect(_roomServerAddress);
    }

    /// <summary>
    /// Joins a room with an address and key supplied by the caller, forcing the TEAM mode and
    /// defaultTeamBattleMapId as the map.
    /// </summary>
    public static void TryInTeamRoom(string roomServerAddress, string roomServerkey)
    {
        _roomServerAddress = roomServerAddress;
        _roomServerkey = roomServerkey;

        SingletonBase<BattleModel>.Instance.battleMode = BattleModeType.TEAM;
        SingletonBase<BattleModel>.Instance.mapID = defaultTeamBattleMapId;

        SocketManager.AddEventListener("Connect", OnConnectRoomSuccess);
        SocketManager.AddEventListener("ConnectFaild", onTryInRoomFail);
        SocketManager.Connect(_roomServerAddress);
    }

    /// <summary>
    /// Removes both room socket listeners and clears the request flag before opening the stage for
    /// the battle mode. LIMIT_TIME and TEAM have their own stages, and every other mode uses the
    /// regular battle stage.
    /// </summary>
    private static void OnConnectRoomSuccess(BaseEvent obj)
    {
		Debug.Log("onTryGetRoomInfo Sucess...roomServerkey, " + _roomServerkey + " Name, " + Name);
        SocketManager.RemoveEventListener("Connect", OnConnectRoomSuccess);
        SocketManager.RemoveEventListener("ConnectFaild", onTryInRoomFail);
		_isRequsetingInRoom = false;
        if (SingletonBase<BattleModel>.Instance.battleMode == BattleModeType.LIMIT_TIME)
        {           
            StageManager.Show(EnumStageType.LIMIT_BATTLE);
        }
        else if (SingletonBase<BattleModel>.Instance.battleMode == BattleModeType.TEAM)
        {          
            StageManager.Show(EnumStageType.TEAM_BATTLE);
        }
        else
        {
            StageManager.Show(EnumStageType.BATTLE);
        }
    }

    public static string roomServerKey
    {
        get { return _roomServerkey; }
    }

    private static void OnRecoverEvent()
    {
        MainEntry.Instance.StartCoroutine(TryInRoom());
    }

    private static void OnCloseAlertEvent()
    {
        Debug.Log("OnCloseAlertEvent");      
    }

    /// <summary>
    /// Frees the request flag so TryInRoom can be called again, then reports loginRoomError.
    /// </summary>
    private static void onTryInRoomFail(BaseEvent obj)
    {
        Debug.Log("onTryInRoomFail...");
        _isRequsetingInRoom = false;
        DispatchEvent("loginRoomError", "error");
    }

    /// <summary>
    /// A team socket failure is only logged; no retry or event follows.
    /// </summary>
    private static void OnSocketConnectFail(BaseEvent evt)
    {
        Debug.Log("Connect server fail...please retry");
    }

    #region GO CIRCLE EVENT

    /// <summary>
    /// Parsed CDN config, cached after the first successful download; later calls reuse it and its
    /// reserve address without downloading again.
    /// </summary>
    private static XmlDocument _cdnConfig = null;
    private static string _reserveIP;
    private static string _reservePORT;
    /// <summary>
    /// Chooses the server for the next login attempt: the reserve address when the CDN XML has
    /// root/reserveIP with an IP attribute, otherwise the configured server. A failed download
    /// leaves the cache empty, so the next odd-numbered failure tries the download again.
    /// </summary>
    private static IEnumerator ReloadFromCDN()
    {
        if (_cdnConfig != null)
        {
            if (string.IsNullOrEmpty(_reserveIP))
            {
                MainEntry.Instance.StartCoroutine(RequestLoginRequest(
                    Initiator.instance.serverIP,
                    Initiator.instance.serverPort));
            }
            else
            {
                MainEntry.Instance.StartCoroutine(
                    RequestLoginRequest(_reserveIP, _reservePORT));
            }
            yield break;
        }
        
        WWW www = new WWW(Initiator.instance.cdnUrl + "Main" + AssetPathUtil.XML_SUFFIX);
        yield return www;

        if (www.error == null)
        {
            Debug.Log("reload from cdn success...");
            _cdnConfig = new XmlDocument();
            // A null resolver keeps external entities or DTDs referenced by the downloaded XML
            // from being fetched.
            _cdnConfig.XmlResolver = null;
            _cdnConfig.LoadXml(www.text);
            var node = _cdnConfig.SelectSingleNode("root").SelectSingleNode("reserveIP");
            var el = node as XmlElement;
            if (el != null && el.HasAttribute("IP"))
            {
                _reserveIP = el.GetAttribute("IP");
                // GetAttribute returns an empty string when port is missing, and that empty port
                // then goes into the login URL.
                _reservePORT = el.GetAttribute("port");
                Debug.Log("load reserveIP:" + _reserveIP + " port:" + _reservePORT);
                MainEntry.Instance.StartCoroutine(
                    RequestLoginRequest(_reserveIP, _reservePORT));
            }
            else
            {
                MainEntry.Instance.StartCoroutine(RequestLoginRequest(
                    Initiator.instance.serverIP,
                    Initiator.instance.serverPort));
            }
        }
        else
        {
            MainEntry.Instance.StartCoroutine(RequestLoginRequest(
                    Initiator.instance.serverIP,
                    Initiator.instance.serverPort));
        }
    }
    #endregion

    #region EVENTDISPATCHER
    /// <summary>
    /// One static dispatcher serves all login listeners; loginError, loginSuccessForUI,
    /// loginSuccess and loginRoomError are the events raised here.
    /// </summary>
    private static EventDispatcher _dispatcher = new EventDispatcher();
    public static void RemoveAllEventListener()
    {
        _dispatcher.RemoveAllEventListender();
    }
    public static bool HasEventListener(string type)
    {
        return _dispatcher.HasEventListener(type);
    }
    public static void AddEventListener(string type, Action<BaseEvent> listener)
    {
        _dispatcher.AddEventListener(type, listener);
    }
    public static void RemoveEventListener(string type, Action<BaseEvent> listener)
    {
        _dispatcher.RemoveEventListener(type, listener);
    }
    public static void DispatchEvent(string type, object eventObj = null)
    {
        _dispatcher.DispatchEvent(type, eventObj);
    }
    #endregion
}
