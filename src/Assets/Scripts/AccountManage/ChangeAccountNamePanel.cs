/*
 * Lets the user set a new account name. The trimmed input is checked by
 * GeneralUtils.CheckInputPlayerName and sent as field "a" of a SetAccount request. On the reply it
 * is stored in LoginManager.Account and PlayerPrefs, and then "UpdateAccount" is dispatched.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
internal class ChangeAccountNamePanel:MonoBehaviour
{
	private InputField accountNameInputField;
	private GameObject confirmBtn;
	private GameObject closeBtn;
	private void Awake()
	{
		accountNameInputField=transform.FindChild("Content/NewAccountNameObj/InputField").GetComponent<InputField>();
		confirmBtn=transform.FindChild("Content/SuretBtn").gameObject;
		closeBtn=transform.FindChild("Content/CloseBtn").gameObject;
	}
	public void Show()
	{
		gameObject.SetActive(true);
		accountNameInputField.text=string.Empty;
		EventTriggerListener.Get(confirmBtn).onClick=onChangeName;
		EventTriggerListener.Get(closeBtn).onClick=onClose;
	}
	private void onClose(GameObject go)
	{
		Hide();
	}
	private void onChangeName(GameObject go)
	{
		if(GeneralUtils.CheckInputPlayerName(accountNameInputField.text.Trim()))
		{
			// The reply listener is registered for each request and removed in Hide and OnDestroy,
			// so it only stays attached while the panel is open.
			HttpManager.AddCmdListener(usercmd.MsgType.SetAccount,onSetAccountSucess);
			WWWForm wwwForm=HttpManager.CreateWWWForm(usercmd.MsgType.SetAccount);
			wwwForm.AddField("a",accountNameInputField.text.Trim());
			HttpManager.Request(wwwForm,EnumHTTPHead.Message);
		}
	}
	private void onSetAccountSucess(BaseEvent obj)
	{
		Hide();
		PopManager.ShowSimpleItem("设置账号成功",POP_TYPE.NONE,1.5f);
		// Reads the input field again instead of a saved copy, so the field must still hold the
		// submitted name when the reply arrives; Hide above only deactivates and does not clear
		// it.
		LoginManager.Account=accountNameInputField.text.Trim();
		PlayerPrefs.SetString("LOCAL_WOB_UNITY_ACCOUNT",LoginManager.Account);
		LoginManager.DispatchEvent("UpdateAccount",null);
	}
	public void Hide()
	{
		gameObject.SetActive(false);
		HttpManager.RemoveCmdListener(usercmd.MsgType.SetAccount,onSetAccountSucess);
	}
	public void OnDestroy()
	{
		HttpManager.RemoveCmdListener(usercmd.MsgType.SetAccount,onSetAccountSucess);
	}
}
