/*
 * Shows one team-invite popup with a message, up to two buttons and their callbacks. Setup must
 * run first: it loads the popup prefab and keeps a hidden copy under the top UI layer as a
 * template. ShowTeamInviteAlert reuses the live popup if one exists, or clones the template
 * otherwise. In both cases it replays a scale-in and applies the style, text, callbacks and
 * labels. A button click runs its callback and then Hide, which clears the popup's state and
 * destroys it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

/// <summary>
/// SetStyle acts only on OneButton and TwoButton; every other value leaves the buttons as they
/// were.
/// </summary>
public enum EnumAlertStyle{
	OneButton = 0,
	TwoButton = 1,
	Default = 2,
	YESNO = 3,
	OKAndCancel = 4,
	WithTwoButton = 5,
	COMFIRM_CACEL = 6,
	OK_ONLY = 7,
	Common = 8,
}
public class TeamInviteAlert : MonoBehaviour {
	
	/// <summary>
	/// The one live popup, static so every call shares it.
	/// </summary>
	static TeamInviteAlert inviteInTeamAlert;
	private Text _contentTxt;

	private Button _confirmBtn;
	private Text _confirmBtnTxt;

	private Button _cancelBtn;
	private Text _cancelBtnTxt;

	private Action _onConfirm;
	private Action _onCancel;

	static Transform _root;
	static    GameObject _teamInvitePrefab;

	public static void ShowTeamInviteAlert(string content, Action OnConfirm, EnumAlertStyle style = EnumAlertStyle.OneButton, Action OnCancel = null, string confirmBtnName = "", string cancelBtnName = "")
	{
		GameObject goMsgBox = null;
		if(inviteInTeamAlert != null)
		{
			goMsgBox = inviteInTeamAlert.gameObject;
			RectTransform transform = goMsgBox.GetComponent<RectTransform>();
			// Pops in from 30% to full size over 0.3 seconds.
			transform.localScale = new Vector2(0.3f, 0.3f);
			transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
		}
		else if(_teamInvitePrefab != null)
		{
			goMsgBox = GameObject.Instantiate(_teamInvitePrefab);
			// Activated before AddComponent so Awake runs at once and finds the child widgets
			// before SetStyle and the calls below use them.
			goMsgBox.SetActive(true);
			goMsgBox.AddComponent<TeamInviteAlert>();
			RectTransform transform = goMsgBox.GetComponent<RectTransform>();
			transform.localScale = new Vector2(0.3f, 0.3f);
			transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);
			inviteInTeamAlert = goMsgBox.GetComponent<TeamInviteAlert>();
			transform.SetParent(_root,false);
		}

		goMsgBox.SetActive(true);
		inviteInTeamAlert.SetStyle(style);
		inviteInTeamAlert.SetContent(content);
		inviteInTeamAlert.SetCallBack(OnConfirm, OnCancel);
		inviteInTeamAlert.SetBtnName(confirmBtnName, cancelBtnName);
	}

	public static void HideTeamInviteAlert()
	{
		if(inviteInTeamAlert!=null) 
		{
			// Also clears the static reference, which Hide alone does not touch.
			inviteInTeamAlert.Hide ();
			inviteInTeamAlert = null;
		}
	}

	public static void Setup() {
		_root = LayerManager.topUILayer;
		object content = ResourceManager.GetResource(AssetPathUtil.GetUI("TeamInviteAlertUI"));
		OnGetAppModule(content);
	}
	

	static void OnGetAppModule ( object content ){
		// The template is a scene instance, not the asset, kept inactive under the root so it
		// never shows itself.
		_teamInvitePrefab = GameObject.Instantiate (content as GameObject);

		RectTransform rt = _teamInvitePrefab.GetComponent<RectTransform>();
		rt.SetParent(_root,false);
		_teamInvitePrefab.SetActive(false);
	}
	
	void Awake ( ){
		_contentTxt 		= transform.FindChild("TxtContent").GetComponent<Text>();

		_confirmBtn 		= transform.FindChild("Btns/BtnConfirm").GetComponent<Button>();
		_confirmBtnTxt 	= transform.FindChild("Btns/BtnConfirm/Text").GetComponent<Text>();

		_cancelBtn 		= transform.FindChild("Btns/BtnCancel").GetComponent<Button>();
		_cancelBtnTxt 	= transform.FindChild("Btns/BtnCancel/Text").GetComponent<Text>();

		_confirmBtn.onClick.AddListener(OnConfirmBtnClicked);
		_cancelBtn.onClick.AddListener(OnCancelBtnClicked);
	}

	public void SetStyle(EnumAlertStyle style)
	{
		if (style == EnumAlertStyle.OneButton)
		{
			_confirmBtn.gameObject.SetActive(true);
			_cancelBtn.gameObject.SetActive(false);
		}
		else if (style == EnumAlertStyle.TwoButton)
		{
			_confirmBtn.gameObject.SetActive(true);
			_cancelBtn.gameObject.SetActive(true);
		}
	}

	public void SetContent(string content)
	{
		_contentTxt.text = content;
	}

	public void SetCallBack(Action OnConfirm, Action OnCancel = null)
	{
		_onConfirm = OnConfirm;
		_onCancel = OnCancel;
	}

	public void SetBtnName(string confirmBtnName = "", string cancelBtnName = "")
	{
		// An empty name keeps the label already on the button.
		if (confirmBtnName != string.Empty)
		{
			_confirmBtnTxt.text = confirmBtnName;
		}

		if (cancelBtnName != string.Empty)
		{
			_cancelBtnTxt.text = cancelBtnName;
		}
	}

	private void OnConfirmBtnClicked()
	{
		// The callback runs before Hide clears it.
		if (_onConfirm != null){
			_onConfirm();
		}
		
		Hide();
	}

	private void OnCancelBtnClicked()
	{
		if (_onCancel != null)
		{
			_onCancel();
		}

		Hide();
	}

	public void Hide()
	{
		_onConfirm = null;
		_onCancel = null;

		_contentTxt.text = string.Empty;
		_confirmBtnTxt.text = "确定";
		_cancelBtnTxt.text = "取消";
		
		this.gameObject.SetActive(false);
		// The popup is destroyed rather than kept for reuse.
		Destroy(gameObject);
	}
}
