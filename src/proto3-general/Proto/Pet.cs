/*
 * PetAvatar drives the look of one pet sprite: the body renderer, an optional ring beneath it, one
 * child SpriteRenderer per shop item kind except 105, and optional top and bottom vehicle effects.
 * SetBody must run first, because it creates the layer dictionary and tween list the other methods
 * use. SetFolloRotateLayer must come before SetEquip, since vehicle parts are parented to that
 * layer. Colour changes run as DOTween tweeners kept in _colorTweenerList so later calls can kill
 * them. Update must run each frame for the miss blink to animate.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class PetAvatar
{
    private SpriteRenderer _bodyRender;
    private GameObject _body;
    private Transform _followRotateLayer;
    /// <summary>
    /// One child renderer per shop item kind, keyed by kind.
    /// </summary>
    private Dictionary<int, SpriteRenderer> _dic;
    private SpriteRenderer _ringRender;
    /// <summary>
    /// Tweeners that may still be changing colours. When filled by Invisible, Visible,
    /// ShowHitEffect or OnInjureRecover, the first entry is the body tween, and ShowHitEffect
    /// relies on that.
    /// </summary>
    private List<Tweener> _colorTweenerList;
    /// <summary>
    /// Colour restored after effects; SetAlpha changes its alpha, and ShowMissEffect and Reset set
    /// the alpha back to 1.
    /// </summary>
    private Color _normalColor = Color.white;
    /// <summary>
    /// Fully transparent white, used as the fade-out target.
    /// </summary>
    private readonly Color _hideColor = new Color(1, 1, 1, 0);
    private Color _injureColor = Color.red;
    private Tweener _ringAlphaTweener;
    private bool _isVisible = true;
    private SceneEffect _vehicleTop;
    private SceneEffect _vehicleBottom;
    private VehicleDef _equipDef;
    private LevelDef _animalDef;

    private bool _isMissing;
    /// <summary>
    /// Signed change in alpha per second for the blink; it starts at 0 and is set on the first
    /// blink update.
    /// </summary>
    private float _currMissSpeed;
    /// <summary>
    /// Blink rate in alpha per second; going from 1 down to 0.4 takes about 0.3 seconds.
    /// </summary>
    private float _missSpeed = 2f;
    private float _currMissAlpha = 1f;

    /// <summary>
    /// The level definition must be set before SetEquip, which reads its layer.
    /// </summary>
    public PetAvatar(LevelDef def=null)
    {
        _animalDef = def;
    }
    public void SetBody(GameObject body, SpriteRenderer ringRender = null)
    {
        _body = body;
        _ringRender = ringRender;
        _bodyRender = body.GetComponent<SpriteRenderer>();
        // The ring is drawn one order below the body, in the Actor sorting layer.
        if (_ringRender != null)
        {
            _ringRender.sortingLayerName = "Actor";
            _ringRender.sortingOrder = _bodyRender.sortingOrder - 1;
        }
        _dic = new Dictionary<int, SpriteRenderer>();
        foreach (int kind in ShopItemConfig.KindList.Keys)
        {
            // Kind 105 never gets a layer, here or in SetAvatar.
            if (kind == 105)
            {
                continue;
            }
            AddAvatarLayer(kind);
        }
        _colorTweenerList = new List<Tweener>();
    }
    public void SetFolloRotateLayer(Transform layer)
    {
        _followRotateLayer = layer;
    }

    public void SetAlpha(float value)
    {
        _normalColor.a = value;
        _injureColor.a = value;
        //清空闪烁状态
        _isMissing = false;
        // Repaints at once only while visible; while hidden, the new colour is used at the next
        // Visible.
        if (_isVisible)
        {
            ClearInvisibleEffect(true);
        }
    }
    public void SetEquip(int equipID, int equipLevel)
    {
        // Zero means no equipment; a failed config lookup also leaves the pet without vehicle
        // parts.
        if (equipID == 0)
        {
            return;
        }
        this._equipDef = VehicleConfig.GetVehicleDef(equipID, equipLevel);
        if (this._equipDef == null)
        {
            return;
        }

        // Each part is created only when its avatar id is positive, and is parented to the
        // rotating layer without keeping world position.
        if (this._equipDef.topAvatar > 0)
        {
            _vehicleTop = new SceneEffect(5);
            _vehicleTop.LoadModel(AssetPathUtil.GetModel("Vehicle/" + _equipDef.topAvatar),
                0, _animalDef.layer, "Actor");
            _vehicleTop.transform.SetParent(_followRotateLayer, false);
        }
        if (this._equipDef.bottomAvatar > 0)
        {
            _vehicleBottom = new SceneEffect(0);
            _vehicleBottom.LoadModel(AssetPathUtil.GetModel("Vehicle/" + _equipDef.bottomAvatar),
                0, _animalDef.layer, "Actor");
            _vehicleBottom.transform.SetParent(_followRotateLayer, false);
        }
        // Hides the new parts again if the current animal level is below
        // GameConfig.vehicleShowLevel.
        CheckVehicleShow();
    }

    public void SetAvatar(ShopItemDef def)
    {
        if (def == null)
        {
            return;
        }
        if (def.kind == 105)
        {
            return;
        }
        // Kinds missing from ShopItemConfig.KindList get a layer the first time they are used.
        if (!_dic.ContainsKey(def.kind))
        {
            AddAvatarLayer(def.kind);
        }
        SpriteRenderer render = _dic[def.kind];
        render.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL, 
            AssetPathUtil.GetModel("ShopItem/" + def.itemid));
    }

    public GameObject Root
    {
        get
        {
            return _body;
        }
    }


    public void Update()
    {
        UpdateMissEffing();
    }
    public void ClearAvatar()
    {
        foreach (SpriteRenderer render in _dic.Values)
        {
            render.sprite = null;
        }
    }
    // level变化时设置battleview
    public void ChangeAnimal(LevelDef def)
    {
        // Reference comparison: passing the same definition object skips the refresh.
        if (_animalDef == def)
        {
            return;
        }
        _animalDef = def;
        CheckVehicleShow();
        ChangeBodyOrder(def.layer);
    }
    private void CheckVehicleShow()
    {
        if (_vehicleBottom != null)
        {
            _vehicleBottom.IsActive = ((long)_animalDef.level >= GameConfig.vehicleShowLevel);
        }
        if (_vehicleTop != null)
        {
            _vehicleTop.IsActive = ((long)_animalDef.level >= GameConfig.vehicleShowLevel);
        }
    }
    /// <summary>
    /// Unlike CheckVehicleShow, this also reports false when no equipment or animal is set.
    /// </summary>
    public bool VehicleCanShow()
    {
        if (this._equipDef == null)
        {
            return false;
        }
        if (this._animalDef == null)
        {
            return false;
        }
        return ((long)_animalDef.level >= GameConfig.vehicleShowLevel);
    }
    public void ChangeBodyOrder(int bodyOrder)
    {
        _bodyRender.sortingOrder = bodyOrder;
        // Only kinds listed in KindList are re-sorted. Each sits at the body order plus its kind
        // offset; for example, body 10 with an offset of 2 gives 12.
        foreach (int kind in ShopItemConfig.KindList.Keys)
        {
            if (kind == 105)
            {
                continue;
            }
            _dic[kind].sortingOrder = bodyOrder + ShopItemConfig.GetKindOrder(kind);
        }
        if (_ringRender != null)
        {
            _ringRender.sortingOrder = bodyOrder - 1;
        }
        if (this._vehicleTop != null)
        {
            this._vehicleTop.SetSortingOrder(bodyOrder);
        }
        if (this._vehicleBottom != null)
        {
            this._vehicleBottom.SetSortingOrder(bodyOrder);
        }
    }

    /// <summary>
    /// Fades the body, item layers, sprite-based vehicle renderers and ring to transparent over 0.3
    /// seconds. The tweeners are recorded so ClearInvisibleEffect can stop them partway.
    /// </summary>
    public void Invisible()
    {
        _isVisible = false;
        if (_bodyRender != null)
        {
            Tweener t = _bodyRender.DOColor(_hideColor, 0.3f);
            _colorTweenerList.Add(t);
            foreach (SpriteRenderer avatar in _dic.Values)
            {
                _colorTweenerList.Add(avatar.DOColor(_hideColor, 0.3f));
            }
            if (_vehicleTop != null && _vehicleTop.Renders != null)
            {
                for (int i = 0, j = _vehicleTop.Renders.Length; i < j; i++)
                {
                    if (_vehicleTop.Renders[i] is SpriteRenderer)
                    {
                        _colorTweenerList.Add((_vehicleTop.Renders[i] as SpriteRenderer).DOColor(_hideColor, 0.3f));
                    }
                }
            }
            if (_vehicleBottom != null && _vehicleBottom.Renders != null)
            {
                for (int i = 0, j = _vehicleBottom.Renders.Length; i < j; i++)
                {
                    if (_vehicleBottom.Renders[i] is SpriteRenderer)
                    {
                        _colorTweenerList.Add((_vehicleBottom.Renders[i] as SpriteRenderer).DOColor(_hideColor, 0.3f));
                    }
                }
            }
        }
        // The ring tweener is kept apart from the list, so the hit-flash check never sees it.
        if (_ringRender != null)
        {
            _ringAlphaTweener = _ringRender.DOColor(_hideColor, 0.3f);
        }
    }
    /// <summary>
    /// Mirrors Invisible but fades to _normalColor, which carries any alpha set through SetAlpha.
    /// </summary>
    public void Visible()
    {
        _isVisible = true;
        if (_bodyRender != null)
        {
            Tweener t = _bodyRender.DOColor(_normalColor, 0.3f);
            _colorTweenerList.Add(t);
            foreach (SpriteRenderer avatar in _dic.Values)
            {
                _colorTweenerList.Add(avatar.DOColor(_normalColor, 0.3f));
            }
            if (_vehicleTop != null && _vehicleTop.Renders != null)
            {
                for (int i = 0, j = _vehicleTop.Renders.Length; i < j; i++)
                {
                    if (_vehicleTop.Renders[i] is SpriteRenderer)
                    {
                        _colorTweenerList.Add((_vehicleTop.Renders[i] as SpriteRenderer).DOColor(_normalColor, 0.3f));
                    }
                }
            }
            if (_vehicleBottom != null && _vehicleBottom.Renders != null)
            {
                for (int i = 0, j = _vehicleBottom.Renders.Length; i < j; i++)
                {
                    if (_vehicleBottom.Renders[i] is SpriteRenderer)
                    {
                        _colorTweenerList.Add((_vehicleBottom.Renders[i] as SpriteRenderer).DOColor(_normalColor, 0.3f));
                    }
                }
            }
        }
        if (_ringRender != null)
        {            
            _ringAlphaTweener = _ringRender.DOColor(_normalColor, 0.3f);
        }
    }

    /// <summary>
    /// Kill(false) stops each tween where it is, without jumping to its end value. With isResume,
    /// every renderer is then set straight to _normalColor.
    /// </summary>
    public void ClearInvisibleEffect(bool isResume)
    {
        for (int i = _colorTweenerList.Count, j = 0; j < i; j++)
        {
            _colorTweenerList[j].Kill(false);
        }
        _colorTweenerList.Clear();
        if (_ringAlphaTweener != null)
        {
            _ringAlphaTweener.Kill(false);
        }
        _ringAlphaTweener = null;

        if (isResume)
        {
            if (_bodyRender != null)
            {
                _bodyRender.color = _normalColor;
            }
            foreach (SpriteRenderer avatar in _dic.Values)
            {
                avatar.color = _normalColor;
            }
            if (_vehicleTop != null && _vehicleTop.Renders != null)
            {
                for (int i = 0, j = _vehicleTop.Renders.Length; i < j; i++)
                {
                    if (_vehicleTop.Renders[i] is SpriteRenderer)
                    {
                        (_vehicleTop.Renders[i] as SpriteRenderer).color = _normalColor;
                    }
                }
            }
            if (_vehicleBottom != null && _vehicleBottom.Renders != null)
            {
                for (int i = 0, j = _vehicleBottom.Renders.Length; i < j; i++)
                {
                    if (_vehicleBottom.Renders[i] is SpriteRenderer)
                    {
                        (_vehicleBottom.Renders[i] as SpriteRenderer).color = _normalColor;
                    }
                }
            }
            if (_ringRender != null)
            {
                _ringRender.color = _normalColor;
            }
        }
    }

    public void ShowHitEffect()
    {
        // A flash or fade whose body tween is still playing blocks a new flash, so repeated hits
        // within 0.1 seconds do not stack.
        if (_colorTweenerList.Count > 0 && _colorTweenerList[0].IsPlaying())
        {
            return;
        }
        _colorTweenerList.Clear();

        // Only the body tween has the completion callback, which starts the 0.1 second return to
        // the normal colour. The ring and vehicle parts do not flash.
        Tweener t = _bodyRender.DOColor(_injureColor, 0.1f).OnComplete(OnInjureRecover);
        _colorTweenerList.Add(t);
        foreach (SpriteRenderer avatar in _dic.Values)
        {
            _colorTweenerList.Add(avatar.DOColor(_injureColor, 0.1f));
        }
    }
    private void OnInjureRecover()
    {
        _colorTweenerList.Clear();
        Tweener t = _bodyRender.DOColor(_normalColor, 0.1f);
        _colorTweenerList.Add(t);
        foreach (SpriteRenderer avatar in _dic.Values)
        {
            _colorTweenerList.Add(avatar.DOColor(_normalColor, 0.1f));
        }
    }
    
    public void ShowMissEffect()
    {
        // Blinking works from full opacity, so both colours go back to alpha 1 before everything
        // snaps to normal.
        _isMissing = true;
        _normalColor.a = 1;
        _injureColor.a = 1;
        if (_isVisible)
        {
            ClearInvisibleEffect(true);
        }
    }

    public void HideMissEffect()
    {
        _isMissing = false;
        if (_isVisible)
        {
            this._bodyRender.color = _normalColor;
        }
    }

    /// <summary>
    /// Returns the body colour and flags to their defaults and kills the listed tweens.
    /// </summary>
    public void Reset()
    {
        _normalColor.a = 1;
        _injureColor.a = 1;
        _bodyRender.color = _normalColor;
        _isMissing = false;
        _isVisible = true;
        for (int i = _colorTweenerList.Count, j = 0; j < i; j++)
        {
            _colorTweenerList[j].Kill(false);
        }
        _colorTweenerList.Clear();
    }


    public void Distory()
    {

    }

     #region 私有辅助方法
    /// <summary>
    /// Bounces body and ring alpha between about 0.4 and 1: at 1 or above the speed becomes -2, and
    /// below 0.4 it becomes +2. Starting at alpha 1 with deltaTime 0.02, the first frame gives
    /// 0.96. The other colour channels are taken from the current body colour.
    /// </summary>
    private void UpdateMissEffing()
    {
        if (_bodyRender == null)
        {
            return;
        }

        // Blinking pauses while hidden, so it leaves the fade tweens' colour alone.
        if (_isMissing == false || _isVisible == false)
        {
            return;
        }
        if (_currMissAlpha < 0.4f)
        {
            _currMissSpeed = this._missSpeed;
        }
        else if (_currMissAlpha >= 1)
        {
            _currMissSpeed = -1 * _missSpeed;
        }
        _currMissAlpha += (_currMissSpeed * Time.deltaTime);
        Color c = _bodyRender.color;
        c.a = _currMissAlpha;
        _bodyRender.color = c;
        if (_ringRender != null)
        {
            _ringRender.color = c;
        }
    }

    #endregion

    /// <summary>
    /// Creates a child object under the body that shares the body's sorting layer and is ordered
    /// above it by the kind's offset.
    /// </summary>
    private void AddAvatarLayer(int kind)
    {
        GameObject go = new GameObject();
        go.transform.SetParent(_body.transform, false);
        SpriteRenderer render = go.AddComponent<SpriteRenderer>();
        render.sortingLayerName = _bodyRender.sortingLayerName;
        render.sortingOrder = _bodyRender.sortingOrder + ShopItemConfig.GetKindOrder(kind);
        _dic.Add(kind, render);
    }

}
