/*
 * Bridges the game's voice chat to native code on the Android activity and keeps the timers that
 * drive it. Each native call looks up the current activity through UnityPlayer and invokes a
 * method by name, passing at most one string. StartRecordMic arms a 0.5 s delay and, for timed
 * turns, a countdown. Update is called each frame by MicPhoneManager; it starts the native
 * recorder once the delay runs out and ends the turn when the countdown does. StartReciveNetSpeak
 * runs a second countdown that ends with NoticeStopSpeak. SpeakBanedDic is shared with MicPhoneUI,
 * which writes each player's shield choice into it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using DG.Tweening;

public class MicPhoneCenterPlugins : SingletonBase<MicPhoneCenterPlugins>
{
    private bool isFadeMusic;
	private bool isBeginDelay;
    private ShareSDK ssdk;

    private bool isReciveSoundBuffer;
    private bool isSendSoundBuffer;
    private bool isNetStartSendSpeak;
    private bool isNetStartReciveSpeak;
    /// <summary>
    /// Seconds until RecordVolume is next refreshed; Update resets it to 0.1 after each refresh.
    /// </summary>
    public float duatTime = 0.2f;

    private string IPStr=string.Empty;

    /// <summary>
    /// Delay between StartRecordMic and the native StartMicRecoder call; Update counts it down and
    /// restores it to 0.5 after firing.
    /// </summary>
    private float soundDelayTime=0.5f;

    private UInt64 playerId=6666666;

    /// <summary>
    /// Evaluated when the instance is created, so it reads MicPhoneManager's RoomId at that moment;
    /// RegisterMic and DegisterMic overwrite it later.
    /// </summary>
    private string roomid= SingletonBase<MicPhoneManager>.Instance.RoomId.ToString() + "|1|1";
    /// <summary>
    /// Maps a player id to a shield state: 1 means that player's voice is shielded, 0 means it was
    /// unshielded. MicPhoneUI writes it and Init empties it.
    /// </summary>
    public Dictionary<ulong,int> SpeakBanedDic = new Dictionary<ulong, int>();

    private float waitTime = 5;

    public static int RTime = 7;

    /// <summary>
    /// 是否使用归属混响的声音播放
    /// </summary>
    public static bool isUsePluginsAudio = true;

    /// <summary>
    /// 是否使用无卡顿版本
    /// </summary>
    public static bool isUseNoMicNew = true;

    public void Setup()
    {
        // Turns plugin audio on before any of MicPhoneManager's checks read the flag.
        isUsePluginsAudio = true;

		Init ();

        RefreshIOSMicModel();
	}

    /// <summary>
    /// Resets the recording flag, the countdown and every shield choice; Setup calls it, and
    /// calling it again starts a fresh session.
    /// </summary>
    public void Init()
    {
        isRecord = false;
        leftTime = 0;
        if (SpeakBanedDic != null)
        {
            SpeakBanedDic.Clear();
        }
    }

    public bool isLiving
    {
        get;
        private set;
    }

    public bool isRecording
    {
        get;
        private set;
    }

    public bool isRecord
    {
        get;
        private set;
    }

    /// <summary>
    /// Seconds left in the current timed turn or in received speech; both countdowns in Update read
    /// and decrement this one value.
    /// </summary>
    public float leftTime
    {
        get;
        private set;
    }

    /// <summary>
    /// Not measured from the microphone: while recording, Update sets it to a random value between
    /// 0.3 and 1 about every 0.1 s.
    /// </summary>
    public float RecordVolume
    {
        get;
        private set ;
    }

    /// <summary>
    /// isLiving is set before the native call, and MicPhoneManager.StartLive checks it to avoid a
    /// second start. The recording started here is untimed (time 0), so no countdown ends it.
    /// </summary>
    public void StartLive()
    {
        isLiving = true;
        UnityEngine.Debug.Log("Unity：StartLive");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("StartLive");
            }
        }
        StartRecordMic(0);
    }



    /// <summary>
    /// Also stops the native recorder through EndRecordMic. StartRecordMic calls this when a timed
    /// turn begins.
    /// </summary>
    public void StopLive()
    {
        isLiving = false;
        UnityEngine.Debug.Log("Unity：StopLive");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("StopLive");
            }
        }
        EndRecordMic();
    }
    

    /// <summary>
    /// When time &gt; 0 and no timed turn is running, any live session is torn down first; StopLive
    /// clears isRecord, so the branch below always rearms. Example: StartRecordMic(10) sets
    /// isRecording and leftTime to 10, stops live, then sets isRecord and the 0.5 s delay. Update
    /// starts the recorder half a second later and calls EndRecordMic once leftTime drops below 0,
    /// about ten seconds after the call. With time 0 only the second branch runs, and only if
    /// isRecord is not already set.
    /// </summary>
    public void StartRecordMic(uint time)
    {
        if (!isRecording)
        {
            if (time > 0)
            {
                isRecording = true;
                leftTime = time;
                StopLive();
            }
        }
        if (!isRecord)
        {
            isRecord = true;
            leftTime = time;
            isBeginDelay = true;
            soundDelayTime = 0.5f;
        }
    }

    public void EndRecordMic()
    {
        isRecord = false;
        StopMicRecoder();
    }

    
	/// <summary>
	/// Not a Unity message on this class; MicPhoneManager.Update forwards it each frame. A block
	/// that ends its countdown returns at once, so the blocks after it wait a frame.
	/// </summary>
	public void Update()
	{
	if(isRecord)
		{
            if (isRecording)
            {
                // Checked before decrementing, so the turn ends on the first frame after leftTime
                // goes negative.
                if (leftTime < 0)
                {
                    isRecording = false;
                    EndRecordMic();
                    return;
                }
                leftTime -= Time.deltaTime;
            }
            if (duatTime < 0)
            {
                duatTime = 0.1f;
                RecordVolume=UnityEngine.Random.RandomRange(0.3f,1f)*1;
            }
            duatTime -= Time.deltaTime;
		}
	    
		// Countdown armed by StartReciveNetSpeak for speech being received; when it runs out, the
		// native side is told that speaking stopped.
		if (isFadeMusic) {

			if (leftTime < 0) {
				isFadeMusic = false;
				NoticeStopSpeak();
				return;
			}

			leftTime -= Time.deltaTime;
		}
        // The recorder starts only after this delay, never directly from StartRecordMic.
        if (isBeginDelay)
        {
            if (soundDelayTime < 0)
            {
                soundDelayTime = 0.5f;
                isBeginDelay = false;
                StartMicRecoder();
            }
            soundDelayTime -= Time.deltaTime;
        }
		
	}

    public void SetUDPIP(string param)
    {
        Debuger.Log("SetUDP IP:" + param);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("SetUDPIP", new object[] { param });
            }
        }
        // Keeps the text before the first '|'; for the string built by MicPhoneManager.SetIP
        // ("address|playerId") that is the address.
        IPStr= param.Split('|')[0];
    }

    public void InitUDPAudio()
    {
        UnityEngine.Debug.Log("InitUDPAudio");
        UnityEngine.Debug.Log("Unity：InitUDPAudio");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("InitUDPAudio");
            }
        }
    }

    public void RegisterMic()
    {
        // Team 1 is used when BattleModel has no MyInfo.
        uint teamID = 1;
        if (SingletonBase<BattleModel>.Ins.MyInfo != null)
        {
            teamID = SingletonBase<BattleModel>.Ins.MyTeamID;
        }
		// Example: RoomId 42 and team 2 give "42|2|1".
		roomid = SingletonBase<MicPhoneManager>.Instance.RoomId.ToString() + "|" + teamID + "|1";
            Debuger.Log("Unity：RegisterMic, roomid = "+ roomid);
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc != null)
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                if (jo != null)
                {
                    jo.Call("RegisterMic",new object[]{ roomid});
                }
            }
    }

    public void DegisterMic()
    {
		// Deregistration sends the bare room id, without the team and trailing fields that
		// RegisterMic adds.
		roomid = SingletonBase<MicPhoneManager>.Instance.RoomId.ToString();
        UnityEngine.Debug.Log("Unity：DegisterMic, roomid = " + roomid);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc != null)
            {
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                if (jo != null)
                {
                    jo.Call("DegisterMic", new object[] { roomid });
                }
            }
        // Also tells the native side that speaking stopped, so no speech state outlives the room.
        NoticeStopSpeak();
    }

    public void StartMicRecoder()
    {
        UnityEngine.Debug.Log("Unity：StartMicRecoder");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("StartMicRecoder");
            }
        }
    }

    public void StopMicRecoder()
    {
        UnityEngine.Debug.Log("Unity：StopMicRecoder");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("StopMicRecoder");
            }
        }
    }

    /// <summary>
    /// 通知服务器开始说话
    /// </summary>
    public void NoticeStartSpeak()
    {
        UnityEngine.Debug.Log("Unity：NoticeStartSpeak");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("NoticeStartSpeak");
            }
        }
    }

    /// <summary>
    /// 通知服务器结束说话
    /// </summary>
    public void NoticeStopSpeak()
    {
        UnityEngine.Debug.Log("Unity：NoticeStopSpeak");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("NoticeStopSpeak");
            }
        }
    }

    public void ShieldSpeakMic(UInt64 _userID)
    {
        // The native argument is "localPlayerId|targetUserId"; BackShieldSpeakMic sends the same
        // form to reverse it.
        string installID = LoginManager.playerId + "|" + _userID;
        UnityEngine.Debug.Log("Unity：ShieldSpeakMic, param =" + installID);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("ShieldSpeakMic",new object[]{ installID});
            }
        }
    }

    public void BackShieldSpeakMic(UInt64 _userID)
    {
        string installID = LoginManager.playerId + "|" + _userID;
        UnityEngine.Debug.Log("Unity：BackShieldSpeakMic, param =" + installID);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("BackShieldSpeakMic", new object[]{installID });
            }
        }
    }


    /// <summary>
    /// Called when another player's speech starts. It notifies the native side at once and arms the
    /// isFadeMusic countdown in Update, which calls NoticeStopSpeak after _leftTime seconds. It
    /// overwrites leftTime, which a timed turn also uses.
    /// </summary>
    public void StartReciveNetSpeak(uint _leftTime)
    {
        isNetStartReciveSpeak = true;
        waitTime = 5;
        isReciveSoundBuffer = false;
        leftTime = _leftTime;
        isFadeMusic = true;
        NoticeStartSpeak();


    }


    /// <summary>
    /// Only sets flags and resets waitTime; the recording itself is started by StartRecordMic.
    /// </summary>
    public void StartSendNetSpeak()
    {
            isNetStartSendSpeak = true;
            waitTime = 5;
            isSendSoundBuffer = false;
    }

    public void RefreshIOSMicModel()
    {
    }

}
