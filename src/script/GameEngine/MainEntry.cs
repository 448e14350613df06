/*
 * Persistent root component that starts the game. After Awake registers the instance, Start loads
 * configuration; once that completes, it sets up login data and services and logs in, and the
 * first successful login shows the first stage. Each frame it runs actions queued for the next
 * frame and then StageManager.Update, and in LateUpdate it runs every registered late action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MainEntry : MonoBehaviour
{
	public static MainEntry Instance { get; private set; }

	public bool IsGuide;

	private static List<Action> _nextFrame = new List<Action>();
	private static List<Action> _lateUpdate = new List<Action>();

	public static void RunInNextFrame(Action action)
	{
		_nextFrame.Add(action);
	}

	public static void CancelInNextFrame(Action action)
	{
		_nextFrame.Remove(action);
	}

	public static void RunInLateUpdate(Action action)
	{
		_lateUpdate.Add(action);
	}

	void Awake()
	{
		Instance = this;
		// The lists are static, so clearing them here drops actions left over from an earlier
		// instance.
		_nextFrame.Clear();
		_lateUpdate.Clear();
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		ConfigManager.AddEventListener(BaseEvent.COMPLETE, OnConfigLoaded);
		ConfigManager.Setup();
	}

	private void OnConfigLoaded(BaseEvent evt)
	{
		ConfigManager.RemoveEventListener(BaseEvent.COMPLETE, OnConfigLoaded);
		LoginManager.DeviceNo = SystemInfo.deviceUniqueIdentifier;
		LoginManager.InitAccountCache();
		TeamInviteAlert.Setup();
		SingletonBase<MicPhoneManager>.Ins.Setup();
		SingletonBase<GPSInfo>.Ins.Setup();
		LoginManager.AddEventListener("loginSuccess", OnLoginSuccess);
		LoginManager.Login(LoginManager.Account, LoginManager.Password);
	}

	void OnDestroy()
	{
		LoginManager.RemoveEventListener("loginSuccess", OnLoginSuccess);
	}

	private void OnLoginSuccess(BaseEvent evt)
	{
		ChatManager.Instance.SynOfflineMessage();
		// the first login starts the game; a later one (another account) is the lobby's own
		if (StageManager.CurrentStage == null)
		{
			DialogUI.Init();
			StageManager.Show(IsGuide ? EnumStageType.GUIDE : EnumStageType.UI);
		}
	}

	void Update()
	{
		// Copying first means an action queued during this loop runs next frame, not in the same
		// pass.
		List<Action> actions = new List<Action>(_nextFrame);
		_nextFrame.Clear();
		foreach (Action action in actions)
		{
			action();
		}
		StageManager.Update();
	}

	void FixedUpdate()
	{
		StageManager.FixedUpdate();
	}

	void LateUpdate()
	{
		// Late actions are never removed, so each one runs every frame from the moment it is
		// registered.
		foreach (Action action in _lateUpdate.ToArray())
		{
			action();
		}
	}
}
