/*
 * Shows a fill bar over an actor whose width follows a current/max ratio and whose tint changes as
 * the ratio rises. It reuses the base class's scaling and show/hide logic, loading another prefab
 * and recolouring the bar image.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodExpUI : FoodUI {

    private Color _color0;
    private Color _color1;
    private Color _color2;
    private Color _color3;
    private Image _barImg;

    public override void Online()
    {
        TROOT = (GameObject)GameObject.Instantiate(ResourceManager.GetResource(AssetPathUtil.GetUI("EvilTreeUI")));
        BloodBarUI = TROOT.transform.Find("BloodBarUI").gameObject;

        _canvas = TROOT.GetComponent<Canvas>();
        TROOT.transform.SetParent(LayerManager.actorLayer, false);
        _hpBar = BloodBarUI.transform.FindChild("Bar") as RectTransform;
        _barImg = _hpBar.GetComponent<Image>();

        _isActive = true;
        _color0 = new Color(1, 1, 1);//白色
        _color1 = new Color(0.7607843f, 0.9019608f, 0.19607843f);
        _color2 = new Color(0.9372549f, 0.5294118f, 0.16862746f);
        _color3 = new Color(1, 0.5137255f, 0.1882353f);
    }

    public override void UpdateHp(uint currHp, uint maxHp) {
        base.UpdateHp(currHp, maxHp);

        // With _scale already clamped to at most 1 by the base call, 0.3 picks _color1, 0.6 picks
        // _color2 and 1.0 picks _color3. Below 0.25 the current colour is kept.
        if (_scale >= 0.25f && _scale < 0.5)
        {
            _barImg.color = _color1;
        }
        else if (_scale >= 0.5 && _scale < 0.75f)
        {
            _barImg.color = _color2;
        }
        else if (_scale >= 0.75f)
        {
            _barImg.color = _color3;
        }
    }

    public float Scale
    {
        get { return _scale; }
    }
}
