/*
 * Shows a yes/no prompt when a currency runs short. show wires the buttons once, fills in the
 * texts, stores the confirm action and plays a scale-in tween. ok runs the stored action and then
 * hides the prompt. no closes the shop mask and then hides it. While the prompt is active, Update
 * keeps the mask refreshed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class ShopMessageUI : MonoBehaviour {
	Transform _mainPanel;
	Text _message;
	Button _okBtn, _noBtn;
	Action _okAction;
	bool _hasInit = false;

	void Update() {
		ShopUI.Instance.theMask.refresh();
	}

	void show() {
		init();
		gameObject.SetActive(true);
		// DOKill(true) completes any running tween first, so From starts from the final scale. It
		// grows from 0.8 over 0.4s.
		_mainPanel.DOKill(true);
		_mainPanel.DOScale(0.8f, 0.4f).From ();
	}

	void show(string msg, string okStr, string noStr, Action okAction) {
		show ();
		_message.text = msg;
		_okBtn.GetComponentInChildren<Text> ().text = okStr;
		_noBtn.GetComponentInChildren<Text> ().text = noStr;
		_okAction = okAction;
	}

	/// <summary>
	/// A cost_money_id of 2001 gives the mushroom prompt and 2002 gives the cherry prompt. Any
	/// other id shows a generic popup instead.
	/// </summary>
	public void showLackOfMoneyFor(int itemid) {
		var item = ShopItemConfig.GetDef(itemid);

		switch (item.cost_money_id) {
		case 2001:
			showLackOfMushroomMsg ();
			break;

		case 2002:
			showLackOfCherryMsg ();
			break;

		default:
			PopManager.ShowSimpleItem ("网络错误");
			break;
		}
	}

	public void showLackOfMushroomMsg() {
		show ("小蘑菇不足，无法兑换，是否通过分享免费获得小蘑菇？", "去分享", "不了", () => {
			ModuleManager.Show(ModuleType.SHARE_PANEL);
		});
	}

	public void showLackOfCherryMsg() {
		show ("小浆果不足，无法兑换，是否查看小浆果获取规则", "看规则", "不了", () => {
			ShopUI.Instance.shopRuleUI.show();
		});
	}

	/// <summary>
	/// The guard adds the listeners only once. Repeated show calls would otherwise stack handlers.
	/// </summary>
	void init() {
		if (_hasInit) {
			return;
		}

		_hasInit = true;

		_mainPanel = transform.FindChild ("mainPanel");
		_message = transform.FindChild ("mainPanel/Text").GetComponent<Text> ();
		_okBtn = transform.FindChild ("mainPanel/ok").GetComponent<Button> ();
		// _okAction is read at click time, so the action from the latest show call runs.
		_okBtn.onClick.AddListener (() => {
			if (_okAction != null) {
				_okAction();
			}

			gameObject.SetActive(false);
		});

		_noBtn = transform.FindChild ("mainPanel/no").GetComponent<Button> ();
		_noBtn.onClick.AddListener (() => {
			ShopUI.Instance.theMask.forceClose();
			gameObject.SetActive(false);
		});
	}
}
