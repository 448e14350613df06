/*
 * Receives the server's voice-chat messages and forwards them to MicPhoneCenterPlugins. A
 * voice-info message carries the room and address, and the manager registers with them. A timeout
 * (2) then starts an interval (10) that keeps re-sending the address and registration until
 * LeaveGame clears both. A speak request from the UI is answered by a ToSpeak reply that starts a
 * timed recording, while SpeakUser messages record who is talking and until when. Setup must run
 * first to install the listeners, and Update must run each frame to drive the plugin's timers.
 */
using UnityEngine;
using System;

public class MicPhoneManager : SingletonBase<MicPhoneManager>
{
    private const float HEART_TIME_GAP = 30;
	public bool isLiving;
	public bool isRecording;
	public bool isRecord;
	public float OverTime;
    public ulong TalkingPlayerID;
    public string TalkingPlayerName = string.Empty;

    public UInt32 IsBaned;
    private float complength = 0;
    private float decomplength = 0;


    private float heartTime = -10;
    /// <summary>
    /// Replaced by LoginManager.playerId only when SetIP passes its checks; OnRetSpeakUser compares
    /// the talker's id against it.
    /// </summary>
    private UInt64 playerId = 6666666;

	public UInt32 RoomId;

	usercmd.RetVoiceInfo m_info;

    private bool isNetRegisterSpeak;
    private bool isRegisterUdp;
    private bool isRegisted;
    private bool isliveDelay;

    public static string SHOW_SUB_MONEY = "showSubMoney";

    public static bool isOpenMic = true;

	/// <summary>
	/// True until OverTime, which OnRetSpeakUser sets only when someone other than the local player
	/// talks. Example: a message at Time.time 100 with NeedTm 8 keeps it true until 108.
	/// </summary>
	public bool isTalking
	{
		get{ return Time.time < OverTime; }
	}

	private Action<int> OnSpeakOk;

	/// <summary>
	/// Sent as "address|playerId"; skipped unless plugin audio is on and the microphone is shown.
	/// </summary>
	public void SetIP(string ipport)
	{
        if (MicPhoneCenterPlugins.isUsePluginsAudio && Global.IsShowMicphone)
        {
            playerId = LoginManager.playerId;
           SingletonBase<MicPhoneCenterPlugins>.Instance.SetUDPIP(ipport + "|" + playerId);
        }
    }

    /// <summary>
    /// Native audio is initialised before the plugin resets its state, and the listeners are
    /// installed last.
    /// </summary>
    public void Setup()
    {
			InitUDPAudio();
			SingletonBase<MicPhoneCenterPlugins>.Instance.Setup();
			AddCmdListener();
	}

	void AddCmdListener()
	{
		SocketManager.AddCmdListener<usercmd.RetVoiceInfo> (usercmd.MsgTypeCmd.VoiceInfo,OnGetVoiceInfo);
		SocketManager.AddCmdListener<usercmd.RetToSpeak> (usercmd.MsgTypeCmd.ToSpeak,OnToSpeak);
		SocketManager.AddCmdListener<usercmd.RetSpeakUser> (usercmd.MsgTypeCmd.SpeakUser,OnRetSpeakUser);
    }



	void RemoveCmdListener()
	{
		SocketManager.RemoveCmdListener (usercmd.MsgTypeCmd.VoiceInfo,OnGetVoiceInfo);
		SocketManager.RemoveCmdListener (usercmd.MsgTypeCmd.ToSpeak,OnToSpeak);
		SocketManager.RemoveCmdListener (usercmd.MsgTypeCmd.SpeakUser,OnRetSpeakUser);


        // Only the interval is cleared here; a pending RepeatReg timeout is cleared by LeaveGame.
        SetInterval.Clear(RepetFunction);

    }
	void OnGetVoiceInfo(object evt)
	{
		m_info = evt as usercmd.RetVoiceInfo;
		RoomId = m_info.RoomId;
		SetIP(m_info.Address);
		RegisterMic();

        // RepetFunction reuses the stored m_info, so the repeat depends on this message having
        // arrived first.
        SetTimeout.Start(RepeatReg, 2, true);
    }
	void RepeatReg()
	{

        SetInterval.Start(RepetFunction, 10, true);
       

    }
    void LeaveGame()
    {
        SetTimeout.Clear(RepeatReg);
        SetInterval.Clear(RepetFunction);
    }

    void RepetFunction()
    {
        SetIP(m_info.Address);
        RegisterMic();
        Debuger.Log("OnGetVoiceInfo++ : " + RoomId);
    }

    /// <summary>
    /// Only RetCode 0 counts as a grant. On any other code nothing runs, and the stored callback
    /// stays until the next ToSpeak or Clear.
    /// </summary>
    void OnToSpeak(object evt)
	{
		usercmd.RetToSpeak res = evt as usercmd.RetToSpeak;

		if (res.RetCode == 0)
		{
			if (OnSpeakOk!=null)
			{
				OnSpeakOk((int)res.Time);
				// Cleared after the call, so the callback fires at most once per request.
				OnSpeakOk=null;
			}

			StartRecordMic(res.Time);
			if (MicPhoneCenterPlugins.isUsePluginsAudio)
			{
                     SingletonBase<MicPhoneCenterPlugins>.Instance.StartSendNetSpeak();
			}

			uint money = res.Money;
			// The cost is passed as a boxed uint, which MicPhoneUI casts back.
			DispatchEvent(SHOW_SUB_MONEY, money);
		}
       
	}

	void OnRetSpeakUser(object evt)
    {
        usercmd.RetSpeakUser res = evt as usercmd.RetSpeakUser;

        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
			SingletonBase<MicPhoneCenterPlugins>.Instance.StartReciveNetSpeak(res.TotalTm);
        }
        TalkingPlayerID = res.Id;
        TalkingPlayerName = res.Name;
        IsBaned = res.IsBaned;
        // The local player's own speech does not set OverTime, so isTalking stays false for it and
        // the UI runs its own countdown instead.
        if (res.Id != playerId)
        {
            OverTime = Time.time + res.NeedTm;
            if (MicPhoneCenterPlugins.isUsePluginsAudio)
            {
                    SingletonBase<MicPhoneCenterPlugins>.Instance.StartReciveNetSpeak(res.TotalTm);
            }
        }
    }

	public void ToSpeak(Action<int> onSpeakOk)
	{
		OnSpeakOk = onSpeakOk;
		SocketManager.Send (usercmd.MsgTypeCmd.ToSpeak, new usercmd.ReqToSpeak ());
	}

	/// <summary>
	/// Returns before forwarding when the microphone is hidden, so the plugin's Update is not
	/// called.
	/// </summary>
	public void Update()
	{
        if (!Global.IsShowMicphone)
        {
            return;
        }
        if (Time.time - heartTime > HEART_TIME_GAP && !isTalking)
        {
            heartTime = Time.time;
        }
        SingletonBase<MicPhoneCenterPlugins>.Instance.Update();
    } 

	/// <summary>
	/// With plugin audio the plugin's isLiving guards against a second start; otherwise the local
	/// flag does.
	/// </summary>
	public void StartLive()
	{
		if (MicPhoneCenterPlugins.isUsePluginsAudio)
		{
			if (SingletonBase<MicPhoneCenterPlugins>.Instance.isLiving)
					return;
				
				SingletonBase<MicPhoneCenterPlugins>.Instance.StartLive();
		}
		else{
		if (isLiving)
			return;
		isLiving = true;
			StartRecordMic(0);
		}
        
    }

	public void StopLive()
	{
		
		if (MicPhoneCenterPlugins.isUsePluginsAudio)
		{
			if (!SingletonBase<MicPhoneCenterPlugins>.Instance.isLiving)
				return;
			SingletonBase<MicPhoneCenterPlugins>.Instance.StopLive();
		}
		else{
		if (!isLiving)
			return;
		isLiving = false;
		}
    }

	public void StartRecordMic(uint time)
	{
		
		if (MicPhoneCenterPlugins.isUsePluginsAudio)
		{
			
			 SingletonBase<MicPhoneCenterPlugins>.Instance.StartRecordMic(time);
		}
	}
    
	public void StartLiveAudClip()
	{
		isLivePlayingStart = true;
		isLivePlayingState = true;
	}

	public void StopLiveAudClip()
	{
		isLivePlayingStart = false;
		isLivePlayingState = false;
	}

	bool isLivePlayingStart;
	bool isLivePlayingState;

    public void RegisterMic()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio && Global.IsShowMicphone)
        {
                SingletonBase<MicPhoneCenterPlugins>.Instance.RegisterMic();
            }
     }

    /// <summary>
    /// The registration timers are stopped before deregistering so they cannot register the player
    /// again.
    /// </summary>
    public void DegisterMic()
    {
        LeaveGame();
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            Debuger.Log("Unity：DegisterMic");
            SingletonBase<MicPhoneCenterPlugins>.Instance.DegisterMic();
        }
    }

    public void InitUDPAudio()
	{
		if (Global.IsShowMicphone) {
			
				SingletonBase<MicPhoneCenterPlugins>.Instance.InitUDPAudio();
		}

    }

    /// <summary>
    /// Removes the socket listeners and resets the talk state; with OverTime at 0, isTalking reads
    /// false afterwards.
    /// </summary>
    public void Clear()
    {
        RemoveCmdListener();
        OnSpeakOk = null;
        OverTime = 0;
        TalkingPlayerID = 0;
        TalkingPlayerName = string.Empty;
        isRecord = false;
		isRecording = false;
		isLiving = false;
	}
}
