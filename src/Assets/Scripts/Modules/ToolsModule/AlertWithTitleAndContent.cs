/*
 * Team-battle reconnect alert with a title; the timed variant shows time left until endTime,
 * refreshed on each TimeManager tick and unsubscribed on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AlertWithTitleAndContent : AlertUI {

	private const string RECONNECT_CONTENT = "您有一场团战尚未结束，是否重新进入？";

	private Text _titleTxt;
	private int _endTime;

	public static void ShowReconnectAlert(Action OnContinue, TeamReconnectAlertType type, int endTime)
	{
		AlertWithTitleAndContent alert = Create<AlertWithTitleAndContent>("AlertWithTitleAndContent");
		alert.SetData(RECONNECT_CONTENT, OnContinue, EnumAlertStyle.COMFIRM_CACEL, null, "重新进入", "取消");
		alert._titleTxt.text = "团战重连";
		if (type == TeamReconnectAlertType.withTime)
		{
			alert._endTime = endTime;
			// Called once directly so the countdown shows before the first tick.
			alert.OnTimer();
			TimeManager.OnTimer += alert.OnTimer;
		}
	}

	protected override void Awake ( ){
		base.Awake();
		_titleTxt = transform.FindChild("TxtTitle").GetComponent<Text>();
	}

	private void OnTimer()
	{
		// Clamped at 0: endTime 100 with server time 130 shows 00:00.
		int leftTime = Mathf.Max(0, _endTime - (int)TimeManager.ServerTime);
		_contentTxt.text = RECONNECT_CONTENT + "\n(剩余" + StringUtil.WatchFormat((uint)leftTime) + ")";
	}

	void OnDestroy ( ){
		// Hide destroys the alert, so this also ends the subscription after a button click;
		// removing a handler that was never added does nothing.
		TimeManager.OnTimer -= OnTimer;
	}
}
