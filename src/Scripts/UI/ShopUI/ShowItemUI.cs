/*
 * Plays a reveal animation for a shop entry and then closes itself. showAnim picks the sprite,
 * activates the object and starts the anim coroutine. The coroutine scales the effect and the
 * image up, then waits for a mouse press or a timeout before closing the mask and scrolling the
 * shop list.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowItemUI : MonoBehaviour {

    private Image _itemImage;
    private Transform _effect;

    private bool _hasInit=false;
	// Use this for initialization
	void Start () {
        init();
	}
    void Update()
    {
        ShopUI.Instance.theMask.refresh();
    }

    private void init()
    {
        if (_hasInit)
            return;
        _hasInit = true;
        _itemImage = transform.FindChild("itemImage").GetComponent<Image>();
        _effect = transform.FindChild("effect");
    }

    public void showAnim(float waitTime,ShopItemObject itemObject)
    {
        init();
        // Kind 103 loads its sprite from the battle model atlas by item id; other kinds copy the
        // sprite from the entry's own image.
        if (itemObject.itemDef.kind == 103)
        {
            _itemImage.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL, AssetPathUtil.GetModel("ShopItem/" + itemObject.itemDef.itemid));
        }
        else {
            _itemImage.sprite = itemObject.img.sprite;
        }
        gameObject.SetActive(true);
        StartCoroutine(anim(waitTime));

    }

    IEnumerator anim(float waitTime)
    {
        _effect.DOKill(true);
        // The effect tween is not awaited. It runs alongside the image tween, which is the only
        // one the coroutine waits for.
        _effect.DOScale(0.1f, 0.5f).From().SetEase(Ease.InOutSine).WaitForCompletion();

        _itemImage.transform.DOKill(true);
        yield return _itemImage.transform.DOScale(0.1f, 0.6f).From().SetEase(Ease.OutBounce).WaitForCompletion();
        float startTime = Time.time;
        // Checked once per frame: holding the left mouse button or passing waitTime seconds ends
        // the wait.
        while(true)
        {
            yield return null;
            if (Input.GetMouseButton(0) || Time.time - startTime >waitTime)
            {
                break;
            }
        }
        ShopUI.Instance.theMask.forceClose();
        gameObject.SetActive(false);
        ShopUI.Instance._scrollRect.DOKill(true);
        // Scrolls the shop list to normalized vertical position 0, its bottom edge, over half a
        // second.
        ShopUI.Instance._scrollRect.DOVerticalNormalizedPos(0, 0.5f);
    }
}
