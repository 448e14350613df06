/*
 * Panel that shows the cherry rule text. It is set up once on first show. A click on it closes the
 * mask and hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopRuleUI : MonoBehaviour {
	bool _hasInit = false;
	Transform _bg;
	Text _ruleDetails;

	void init() {
		if (_hasInit) {
			return;
		}

		_hasInit = true;

		_bg = transform.FindChild ("bg");
		_ruleDetails = transform.FindChild ("bg/rule/details").GetComponent<Text> ();

		_ruleDetails.text = RulesConfig.get ("rule_of_cherry");

		EventTriggerListener.Get (gameObject).onClick = delegate (GameObject go) {
			ShopUI.Instance.theMask.forceClose();
			gameObject.SetActive(false);
		};

		EventTriggerListener.Get (_bg.gameObject);
	}

	void Update() {
		ShopUI.Instance.theMask.refresh();
	}

	public void show() {
		init();

		gameObject.SetActive(true);
		// Finishing the old tween first stops repeated shows from compounding the scale.
		_bg.DOKill(true);
		_bg.DOScale (0.8f, 0.3f).From ();
	}
}
