/*
 * Runs the account login dialog. Awake caches the child widgets. OnShow clears both fields and
 * subscribes to the buttons and to LoginManager's "loginSuccess" and "UpdatePassword" events, and
 * OnHide removes the same subscriptions. A valid login goes to LoginManager.Login, and the panel
 * destroys itself once "loginSuccess" arrives. The embedded FindPasswordPanel dispatches
 * "UpdatePassword" after a reset, and this panel answers by copying the stored account and
 * password into the fields and logging in.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 帐号登录面板
/// </summary>
public class AccountLoginPanel:AppModule
{
	private Button _loginBtn;
	private Button _forgetBtn;
	private InputField _userNameInput;
	private InputField _pwdInput;
	private FindPasswordPanel findPasswordPanel;
	private GameObject closeBtn;
	
	private void Awake()
	{
		_userNameInput=transform.FindChild("InputField/UserNameInput/InputField").GetComponent<InputField>();
		_pwdInput=transform.FindChild("InputField/PassWordInput/InputField").GetComponent<InputField>();
		_loginBtn=transform.FindChild("LoginBtn").GetComponent<Button>();
		_forgetBtn=transform.FindChild("ForgetBtn").GetComponent<Button>();
		closeBtn=transform.FindChild("CloseBtn").gameObject;
		findPasswordPanel=transform.FindChild("FindPassword").gameObject.AddComponent<FindPasswordPanel>();
	}

	protected override void OnShow()
	{
		base.OnShow();
		// The show data is read as a bool, and null counts as true, so the close button is shown
		// unless the caller passes false.
		bool isInside=data==null?true:(bool)data;
		if(isInside)
		{
			closeBtn.SetActive(true);
		}
		else
		{
			closeBtn.SetActive(false);
		}
		LoginManager.AddEventListener("loginSuccess",onLoginSuccess);
		LoginManager.AddEventListener("UpdatePassword",onTryAutoLogin);
		// UnityEvent.AddListener stacks on every call, so each OnShow must be matched by OnHide
		// removing the same handlers, or one click would log in several times.
		_loginBtn.onClick.AddListener(onLogin);
		_forgetBtn.onClick.AddListener(onFindPassword);
		
		EventTriggerListener.Get(closeBtn).onClick=onClose;
		findPasswordPanel.Hide();
		_pwdInput.text=string.Empty;
		_userNameInput.text=string.Empty;
	}

	private void onTryAutoLogin(BaseEvent obj)
	{
		_userNameInput.text=LoginManager.Account;
		_pwdInput.text=LoginManager.Password;
		onLogin();
	}

	protected override void OnHide()
	{
		base.OnHide();
		LoginManager.RemoveEventListener("loginSuccess",onLoginSuccess);
		LoginManager.RemoveEventListener("UpdatePassword",onTryAutoLogin);
		_loginBtn.onClick.RemoveListener(onLogin);
		_forgetBtn.onClick.RemoveListener(onFindPassword);
		findPasswordPanel.Hide();
	}
	private void onClose(GameObject go)
	{
		Destroy();
	}
	protected override void OnDestroy()
	{
		// Runs the unsubscribe steps when the panel is destroyed by onClose or onLoginSuccess, so
		// LoginManager keeps no handlers of a destroyed panel.
		OnHide();
		base.OnDestroy();
	}
	
	private void onFindPassword()
	{
		findPasswordPanel.Show();
	}
	private void onLogin()
	{
		if(string.IsNullOrEmpty(_userNameInput.text.Trim()))
		{
			PopManager.ShowSimpleItem("用户名不能为空",POP_TYPE.NONE,1.5f);
			return;
		}
		if(string.IsNullOrEmpty(_pwdInput.text.Trim()))
		{
			PopManager.ShowSimpleItem("密码不能为空",POP_TYPE.NONE,1.5f);
			return;
		}
		LoginManager.Login(_userNameInput.text.Trim(),_pwdInput.text.Trim(),true);
	}

	private void onLoginSuccess(BaseEvent obj)
	{
		PlayerPrefs.SetInt("LOCAL_MOPE_BINDPHONE",1);
		LoginManager.DispatchEvent("UpdateAccount",null);
		Destroy();
	}
}
