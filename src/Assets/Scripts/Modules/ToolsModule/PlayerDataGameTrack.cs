/*
 * Holds the player's achievement and head-icon data for the game-track screen and drives its HTTP
 * requests. RequestAchive starts a chain. Its reply stores the achievement list in LoginManager,
 * refreshes the screen and calls RequestGetIcon. That reply stores the owned icon ids, marks the
 * matching AnimalEx entries as owned and refreshes the index and red points. RequestAddIcon
 * unlocks one icon and then runs a caller's callback. Each handler is added just before its
 * request and removed when its reply arrives. Setup must supply MAINUI before any reply, because
 * the handlers call it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PlayerDataGameTrack : SingletonBase<PlayerDataGameTrack>
{
	public usercmd.RetAchievementList 	DATA;

	public UIGameTrack					MAINUI;

	/// <summary>
	/// Setup sets this false, and the achievement reply or Clear sets it true.
	/// </summary>
	public bool 						isDataReady = false;

	public AnimalEx CURRENTCHOOSE;

	public List<uint>					ICONS = new List<uint>();

	public void Setup(UIGameTrack _MAINUI)
	{
		MAINUI = _MAINUI;

		isDataReady = false;
	}

	public void Clear()
	{
		// Removes all three reply handlers, so a reply that comes after the screen is gone reaches
		// no handler, and drops the screen reference.
		isDataReady = true;

		HttpManager.RemoveCmdListener (usercmd.MsgType.AchievementList, ServerAchiveCallBack);
        HttpManager.RemoveCmdListener(usercmd.MsgType.GetIcons, ServerGetIconCallBack);
		HttpManager.RemoveCmdListener(usercmd.MsgType.AddIcon, ServerAddIcon);

		ICONS.Clear ();

		MAINUI = null;
	}

	public void RequestAchive()
	{
		HttpManager.AddCmdListener(usercmd.MsgType.AchievementList, ServerAchiveCallBack);

		WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.AchievementList);


		HttpManager.Request(form,EnumHTTPHead.Message);
	}	

	void ServerAchiveCallBack(object evt)
	{
		isDataReady = true;

		HttpManager.RemoveCmdListener(usercmd.MsgType.AchievementList, ServerAchiveCallBack);
		HttpEvent E = evt as HttpEvent;
		if(E.HasBody())
		{
			DATA = E.GetData<usercmd.RetAchievementList>();

			LoginManager.achlistList = DATA.achlist;
		}
        else
        {
			// An empty reply still leaves an empty list rather than a stale one.
			LoginManager.achlistList = new List<uint> ();
        }


		MAINUI.CheckLock();
		MAINUI.CheckAnimal();

		SingletonBase<PlayerDataGameTrack>.Ins.RequestGetIcon ();
	}

	public void RequestGetIcon()
	{
		HttpManager.AddCmdListener (usercmd.MsgType.GetIcons, ServerGetIconCallBack);
		WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.GetIcons);


		HttpManager.Request(form,EnumHTTPHead.Message);
	}


    void ServerGetIconCallBack(BaseEvent evt)
    {
		HttpManager.RemoveCmdListener(usercmd.MsgType.GetIcons, ServerGetIconCallBack);
		HttpEvent E = evt as HttpEvent;

        if (E.HasBody())
        {
			usercmd.RetGetIcons info = E.GetData<usercmd.RetGetIcons>();

			ICONS = info.icons;

			CheckHaveIcon();
        }
        else
        {
			ICONS = new List<uint>();
            Debug.Log("空消息体");
        }

		MAINUI.CheckIndex();
		MAINUI.CheckToggleRedPoint();
    }

	public void OnChoose(AnimalEx target)
	{
		CURRENTCHOOSE = target;
	}

	public void CheckHaveIcon()
	{
		for (int i = 0; i < ICONS.Count; i++) 
		{
			// Ids with no AnimalEx config entry are skipped.
			AnimalEx ex = SingletonBase<AnimalExConfig>.Ins.GetBy(ICONS[i]);

			if(ex != null)
			{
				ex.Have = true;
			}
		}
	}

	public System.Action			CALLBACK;

	public AnimalEx CurrentAnimal;

	public void RequestAddIcon(AnimalEx animal,System.Action CallBack)
	{
		// These fields hold only the latest request, and the reply handler reads whatever they
		// hold when the reply arrives.
		CALLBACK = CallBack;
		CurrentAnimal = animal;
		HttpManager.AddCmdListener(usercmd.MsgType.AddIcon, ServerAddIcon);

		WWWForm form = HttpManager.CreateWWWForm(usercmd.MsgType.AddIcon);
		form.AddField("iconid", CurrentAnimal.ID.ToString());


		HttpManager.Request(form,EnumHTTPHead.Message);
	}

	void ServerAddIcon(object evt)
	{
		HttpManager.RemoveCmdListener(usercmd.MsgType.AddIcon, ServerAddIcon);

		HttpEvent E = evt as HttpEvent;

		if(E.HasBody())
		{
			PopManager.ShowSimpleItem("获得 "+CurrentAnimal.Name+" 头像");
			CurrentAnimal.Have = true;

			AddToList(CurrentAnimal);
		}
		else
		{
			// On an empty reply the owned-icon list is reset, and the callback below still runs.
			ICONS = new List<uint>();
			Debug.Log("空消息体");
		}

		if(CALLBACK != null)
		{
			CALLBACK.Invoke();
			CALLBACK = null;
		}
	}

	void AddToList(AnimalEx animal)
	{
		// A duplicate id shows a notice and returns before the red-point refresh.
		for (int i = 0; i < LoginManager.activedHeadIconList.Count; i++) 
		{
			if(LoginManager.activedHeadIconList[i].Equals(animal.ID))
			{
				PopManager.ShowSimpleItem("头像ID异常，存在相同的头像ID");
                Debug.Log("相同头像ID: " + animal.ID);
				return;
			}
		}

        if (LoginManager.activedHeadIconList.IndexOf(animal.ID) < 0)
        {
            LoginManager.activedHeadIconList.Add(animal.ID);
        }

		MAINUI.CheckToggleRedPoint();
	}
}
