/*
 * Creates a bar prefab under the actor layer and keeps its Bar child scaled horizontally to
 * current over max value, hiding the whole prefab while the value is full. Online must run before
 * UpdateHp, Show or Hide, since it builds TROOT and finds _hpBar. Dispose destroys the instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodUI {

    public GameObject TROOT;
    public GameObject BloodBarUI;
    protected Canvas _canvas;
    protected RectTransform _hpBar;

    protected bool _isActive;

    protected float _scale;
   

    public virtual void Online()
    {
        TROOT = (GameObject)GameObject.Instantiate(ResourceManager.GetResource(AssetPathUtil.GetUI("FoodUI")));
        BloodBarUI = TROOT.transform.Find("BloodBarUI").gameObject;

        _canvas = TROOT.GetComponent<Canvas>();
        TROOT.transform.SetParent(LayerManager.actorLayer, false);
        _hpBar = BloodBarUI.transform.FindChild("Bar") as RectTransform;

        _isActive = true;
    }

    public Canvas canvas
    {
        get { return _canvas; }
    }

    public virtual void UpdateHp(uint currHp, uint maxHp)
    {

        // A zero maximum is treated as 1 so the division cannot divide by zero; e.g. currHp 5 with
        // maxHp 0 gives 5, which is then clamped to 1.
        if (maxHp == 0)
            maxHp = 1;

        _scale = (float)currHp / (float)maxHp;

        if (_scale > 1f)
            _scale = 1f;

        _hpBar.localScale = new Vector3(_scale, 1, 1);
        if (_scale == 1)
            Hide();
        else
            Show();
    }

    public void Hide()
    {
        if (_isActive)
        {
            TROOT.SetActive(false);
            _isActive = false;
        }
    }

    public void Show()
    {
        if (!_isActive)
        {
            TROOT.SetActive(true);
            _isActive = true;
        }
    }

    public void Dispose()
    {
        if (TROOT != null)
        {
            GameObject.Destroy(TROOT);
        }
    }
}
