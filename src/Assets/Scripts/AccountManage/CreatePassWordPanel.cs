/*
 * Lets the player set a password. Show clears the field and wires the buttons, and a valid entry
 * is sent as a SetPasswd request with the current LoginManager password as old. The reply handler
 * stores the new password in LoginManager and its MD5 in PlayerPrefs, then dispatches UpdateName.
 * The reply listener is added on each submit and removed in Hide and OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 游客模式下，创建密码
/// </summary>
internal class CreatePassWordPanel:MonoBehaviour
{
	private InputField accountPasswordInputField;
	private GameObject confirmBtn;
	private GameObject closeBtn;
	private void Awake()
	{
		accountPasswordInputField=transform.FindChild("Content/NewPasswordNumObj/InputField").GetComponent<InputField>();
		confirmBtn=transform.FindChild("Content/SuretBtn").gameObject;
		closeBtn=transform.FindChild("Content/CloseBtn").gameObject;
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
		accountPasswordInputField.text=string.Empty;
		EventTriggerListener.Get(confirmBtn).onClick=onChangePassword;
		EventTriggerListener.Get(closeBtn).onClick=onClose;
	}
	
	private void onClose(GameObject go)
	{
		Hide();
	}
	public void Hide()
	{
		HttpManager.RemoveCmdListener(usercmd.MsgType.SetPasswd,onSetPasswdSucess);
		gameObject.SetActive(false);
	}
	private void onChangePassword(GameObject go)
	{
		// CheckPassword gates the request; input it rejects sends nothing and adds no listener.
		if(GeneralUtils.CheckPassword(LoginManager.Account,accountPasswordInputField.text.Trim()))
		{
			HttpManager.AddCmdListener(usercmd.MsgType.SetPasswd,onSetPasswdSucess);
			WWWForm wwwForm=HttpManager.CreateWWWForm(usercmd.MsgType.SetPasswd);
			wwwForm.AddField("old",LoginManager.Password.ToString());
			wwwForm.AddField("new",accountPasswordInputField.text.Trim());
			wwwForm.AddField("a",LoginManager.Account.ToString());
			HttpManager.Request(wwwForm,EnumHTTPHead.Message);
		}
	}
	private void onSetPasswdSucess(BaseEvent obj)
	{
		// Hide runs first, removing the listener; the field still holds the typed text because
		// only Show clears it.
		Hide();
		PopManager.ShowSimpleItem("创建密码成功",POP_TYPE.NONE,1.5f);
		LoginManager.Password=accountPasswordInputField.text.Trim();
		PlayerPrefs.SetString("LOCAL_PASSWORD",GeneralUtils.ToMd5(LoginManager.Password));
		LoginManager.DispatchEvent("UpdateName",null);
	}
	public void OnDestroy()
	{
		HttpManager.RemoveCmdListener(usercmd.MsgType.SetPasswd,onSetPasswdSucess);
	}
}
