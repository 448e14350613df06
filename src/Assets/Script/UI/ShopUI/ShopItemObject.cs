/*
 * Displays one shop entry. Start caches the status children and writes the price from the bound
 * ShopItemDef. Each frame, Update picks one of three states from buyedSkin: equipped, owned or
 * priced. The new tag is hidden once the item is owned. Clicking a valid item opens the detail
 * panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShopItemObject : MonoBehaviour, IPointerClickHandler {

	public static readonly int KIND_ITEM = 195;

	public ShopItemDef itemDef;
	public usercmd.BuyedSkin buyedSkin;
	public Image img;

	Transform _inPocketText, _equipedText, _mushroom;
	Text _mushroomNum;

	GameObject newTag;

	/// <summary>
	/// itemDef must already be bound before this runs, because the price text is read from it here.
	/// </summary>
	void Start() {
		_inPocketText = transform.FindChild ("Item/specsLine/inPoketText");
		_equipedText = transform.FindChild ("Item/specsLine/equipedText");
		_mushroom = transform.Find ("Item/specsLine/mushroom");
		_mushroomNum = _mushroom.GetComponentInChildren<Text> ();
		_mushroomNum.text = itemDef.cost_money_num.ToString ();

		newTag = transform.Find ("Item/NewTag").gameObject;
		newTag.transform.localPosition = new Vector3 (-66f, 65f, newTag.transform.position.z);
	}

	/// <summary>
	/// A child is only toggled when the wanted one is inactive, so clearState runs once per change,
	/// not every frame. For example, if buyedSkin.state goes from true to false, inPocketText is
	/// inactive, so everything is cleared and inPocketText is shown.
	/// </summary>
	void Update() {
		if (has ()) {
			if (equiped ()) {
				if (!_equipedText.gameObject.activeSelf) {
					clearState ();
					_equipedText.gameObject.SetActive (true);
				}
			} else {
				if (!_inPocketText.gameObject.activeSelf) {
					clearState ();
					_inPocketText.gameObject.SetActive (true);
				}
			}
			newTag.SetActive(false);
		}
		else {
			if (!_mushroom.gameObject.activeSelf) {
				clearState ();
				_mushroom.GetComponentInChildren<Image>().sprite = ShopUI.getMoneyIcon(itemDef.cost_money_id);
				_mushroom.gameObject.SetActive (true);
			}
			newTag.SetActive(itemDef.isNew);
		}
	}

	/// <summary>
	/// This links both ways: the def keeps this GameObject in objref. It returns this so calls can
	/// be chained.
	/// </summary>
	public ShopItemObject bind(ShopItemDef item) {
		itemDef = item;
		item.objref = this.gameObject;
		return this;
	}

	/// <summary>
	/// When valid is 0, a simple popup is shown instead of the detail panel.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData) {
		if (itemDef.valid != 0) {
			ShopUI.Instance.shopItemUI.showItem(this);
		}
		else {
			PopManager.ShowSimpleItem("敬请期待");
		}
	}

	public bool has() {
		return buyedSkin != null;
	}

	/// <summary>
	/// This is only read after has() is true, so buyedSkin is set.
	/// </summary>
	public bool equiped() {
		return buyedSkin.state;
	}

	void clearState() {
		_inPocketText.gameObject.SetActive (false);
		_equipedText.gameObject.SetActive (false);
		_mushroom.gameObject.SetActive (false);
	}
}
