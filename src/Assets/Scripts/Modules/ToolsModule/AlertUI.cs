/*
 * Modal alert built from a prefab under the top UI layer: a message, a confirm button and an
 * optional cancel button, each running its callback and then destroying the alert. Subclasses
 * reuse Create and SetData and add their own parts.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AlertUI : MonoBehaviour {

	protected Text _contentTxt;

	private Button _confirmBtn;
	private Text _confirmBtnTxt;

	private Button _cancelBtn;
	private Text _cancelBtnTxt;

	private Action _onConfirm;
	private Action _onCancel;

	public static void Show(string content, Action OnConfirm, EnumAlertStyle style = EnumAlertStyle.Default, Action OnCancel = null, string confirmBtnName = "", string cancelBtnName = "")
	{
		// Each call instantiates a separate alert.
		Create<AlertUI>("AlertUI").SetData(content, OnConfirm, style, OnCancel, confirmBtnName, cancelBtnName);
	}

	/// <summary>
	/// Generic so each subclass gets its own component type from its own prefab.
	/// </summary>
	protected static T Create<T>(string prefabName) where T : AlertUI
	{
		GameObject go = Instantiate(ResourceManager.GetResource(AssetPathUtil.GetUI(prefabName))) as GameObject;
		go.transform.SetParent(LayerManager.topUILayer, false);
		return go.GetComponent<T>();
	}

	/// <summary>
	/// Runs during Instantiate for an active prefab, so Create's caller can call SetData right
	/// away.
	/// </summary>
	protected virtual void Awake ( ){
		_contentTxt 		= transform.FindChild("TxtContent").GetComponent<Text>();

		_confirmBtn 		= transform.FindChild("Btns/BtnConfirm").GetComponent<Button>();
		_confirmBtnTxt 	= transform.FindChild("Btns/BtnConfirm/Text").GetComponent<Text>();

		_cancelBtn 		= transform.FindChild("Btns/BtnCancel").GetComponent<Button>();
		_cancelBtnTxt 	= transform.FindChild("Btns/BtnCancel/Text").GetComponent<Text>();

		_confirmBtn.onClick.AddListener(OnConfirmBtnClicked);
		_cancelBtn.onClick.AddListener(OnCancelBtnClicked);
	}

	protected void SetData(string content, Action OnConfirm, EnumAlertStyle style, Action OnCancel, string confirmBtnName, string cancelBtnName)
	{
		_contentTxt.text = content;
		// Only OK_ONLY hides cancel; every other style shows it.
		_cancelBtn.gameObject.SetActive(style != EnumAlertStyle.OK_ONLY);
		// Empty names fall back to the default confirm and cancel labels.
		_confirmBtnTxt.text = confirmBtnName != string.Empty ? confirmBtnName : "确定";
		_cancelBtnTxt.text = cancelBtnName != string.Empty ? cancelBtnName : "取消";
		_onConfirm = OnConfirm;
		_onCancel = OnCancel;
	}

	private void OnConfirmBtnClicked()
	{
		if (_onConfirm != null){
			_onConfirm();
		}

		// The callback runs before the alert is torn down.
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
		// Callbacks are cleared so the destroyed alert holds no references to them.
		_onConfirm = null;
		_onCancel = null;

		// Deactivating hides it at once, since Destroy takes effect only at frame end.
		this.gameObject.SetActive(false);
		Destroy(gameObject);
	}
}
