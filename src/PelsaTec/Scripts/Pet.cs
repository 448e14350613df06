/*
 * Drives one actor in the battle scene from server data: SetData fills it from a PetInfo and loads
 * its model, and OnModelInit then builds the avatar, hint ring, hit flash, skin and fly effects.
 * Each frame Update applies network movement and rotation, keeps the ActorUI and TopUI roots on
 * the actor and sweeps cached effects. Server events (Relife, Show, Dead, UpdateBuff,
 * ReleaseSkill, ChangeModel, UpdateBodyScale) change level, size, visibility and buffs. Every
 * effect started through AddEffect is tracked by URL in _effectDic, which AddEffect, RemoveEffect,
 * ClearEffects and CheckClearEffect all share. The constructor must build the effect layers before
 * SetData, and _avatar exists only after OnModelInit has run.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using usercmd;

/// <summary>
/// A battle actor built on BaseActor. Its effect layers sit outside the actor's own container, so
/// the Position and IsActive overrides keep them in step by hand.
/// </summary>
public class Pet : BaseActor
{
    /// <summary>
    /// Target colour of the hit-flash tween, and the colour ClearHideEffect puts back on the body
    /// and ring renderers.
    /// </summary>
    private Color _normalColor = Color.white;
    /** 当前帧体型改变的模糊量 */
    private float _curFrameAlphaChange = 0f;
    /** 每帧模糊量 */
    private float _alphaChangePerFrame = 0.03f;
    private PetInfo _info;
    /** 角度改变速度 */
    private float _autoRotateSpeed = 720f;
    protected int _armyIndex;
    /// <summary>
    /// Server facing angle, already negated by SetNetMovePos or Show; DirectionUpdate eases the
    /// transform toward it.
    /// </summary>
    protected float _netAngle;
    public ActorUI ACTORUI;
    public TopUI TOPUI;
    /** 检查清除effect的时间间隔 */
    private float _checkInterval = 1;
    private bool _isChangeDir;
    private Color _curColor = Color.white;
    private Vector3 _posHelp;
    private Vector2 _velHelp;
    /// <summary>
    /// Set only through ResetState, plus Dispose; while true, Update returns right after
    /// base.Update and skips all per-frame work.
    /// </summary>
    private bool _isDead;
    private SpriteRenderer _ringRender;
    /// <summary>
    /// The HintRingType value whose "Ring/" sprite is shown; ChangeHintRing compares against it so
    /// an unchanged type does not reload the sprite.
    /// </summary>
    private uint _ringType;
    /** 玩家新体型的半径 */
    private float _bodyInitialRadius;
    /** 玩家体型比例 */
    private float _bodyScale;
    /// <summary>
    /// Scale tween started by Invisible or Visible; it is killed before any new scaling so two
    /// tweens never drive the transform at once.
    /// </summary>
    private Tweener _transfScaleTweener;
    /** 跟随玩家转动的特效层 */
    private Transform _followRotateLayer;
    /// <summary>
    /// Parented to LayerManager.actorLayer, not to the actor, so it does not inherit the body's
    /// rotation; the Position setter moves it and UpdateBodyScale scales it.
    /// </summary>
    protected Transform _effectLayer;
    /** 显示buff的层级，随玩家缩小而缩小 */
    protected Transform _buffEffLayer;
    /** 显示技能的层级，不受体型缩放影响 */
    private Transform _skillEffLayer;
    /** 不受当前坐标系影响的特效层 */
    private Transform _unscaleSkillEffLayer;
    /// <summary>
    /// At most one SceneEffect per effect URL. Entries whose isCache is set are dropped from the
    /// dictionary by CheckClearEffect.
    /// </summary>
    private Dictionary<string, SceneEffect> _effectDic;
    /// <summary>
    /// The single effect shown in place of the body; it is also an entry in _effectDic. While it is
    /// non-null, Invisible and Visible do nothing.
    /// </summary>
    private SceneEffect _transformEffect;
    /// <summary>
    /// Written by ChangeArea, and reset to land by Hide; ReleaseSkill and the buff-removal paths
    /// check it for the hole floor.
    /// </summary>
    private FloorType _curFloorType;
    private uint _curAreaID;
    private SpriteRenderer _flashEffect;
    private Tweener _flashTweener;
    /// <summary>
    /// Toggled only by Invisible and Visible, and cleared by ResetState; while set, hits show no
    /// flash and UpdateBodyScale leaves the scales alone.
    /// </summary>
    private bool _isInvisible;
    private LevelDef _levelDef;
    private PetAvatar _avatar;
    /// <summary>
    /// Ring effect created from a skin of kind 103; CheckShowCircleEff toggles it by level.
    /// </summary>
    private SceneEffect _circleEffect;
    /// <summary>
    /// Created only on MIX maps; CheckInMixSky decides when it shows.
    /// </summary>
    private SceneEffect _flyEffect;
    /// <summary>
    /// Battle def of the SKY map in UNLIMIT_TIME mode; its landIDList decides when the fly effect
    /// shows.
    /// </summary>
    private BattleDef _battleDef;
    protected bool _isAutoRotating;
    private float _startAngle;
    /// <summary>
    /// Accumulated degrees while auto-rotating; it starts from the body's current z angle.
    /// </summary>
    private float _currAngle;
    /** 等待清除的特效 */
    private List<string> _clearList = new List<string>();
    /** 上次检查清除的时间 */
    private float _lastCheckTime;
    /// <summary>
    /// Created on first use by AddBuffSpecialEffect and placed first among uiLayer's children;
    /// after that it is only switched on and off.
    /// </summary>
    private UIContainer _mozhiEffect;
    /// <summary>
    /// Buff types added by UpdateBuff; ResetState clears it and HasBuff reads it.
    /// </summary>
    private List<uint> _buffList;

    /// <summary>
    /// InitEffect must run here, because the Position setter writes _effectLayer and SetData sets
    /// Position right away.
    /// </summary>
    public Pet()
    {
        _posHelp = Vector3.zero;
        _velHelp = Vector2.zero;
        _buffList = new List<uint>();
        
        InitEffect();
    }

    public FloorType CurAreaType
    {
        get
        {
            return _curFloorType;
        }
    }

    public uint CurAreaID
    {
        get
        {
            return _curAreaID;
        }
    }

    /// <summary>
    /// Entry point for a freshly used actor. InitUI runs before LoadModel because UpdateHP here,
    /// and OnModelInit later, both call into ACTORUI.
    /// </summary>
    public void SetData(PetInfo info)
    {
        _info = info;
        _container.name = _info.id.ToString();

        // Setting Position also moves the effect layers, and netPosition starts equal to it so the
        // first network step starts from the spawn point.
        Position = info.bornPos;
        netPosition = Position;

        // An animalid that LevelConfig does not list is logged and replaced with 1, so the model
        // path and the GetDef lookup below use a listed id.
        if (!LevelConfig.idList.Contains(info.animalid))
        {
            Debug.LogError("invalid animalid: " + info.animalid + ", curr mapid: " + BattleModel.Ins.mapID);
            info.animalid = 1u;
        }

        _modelUrl = AssetPathUtil.GetModel("Actor/" + info.animalid);

        _levelDef = LevelConfig.GetDef(Info.animalid);
        InitUI();

        LoadModel(_modelUrl);

        _isDead = false;
        // A new actor starts at the full hp of its level; showEffect stays false, so no hit flash
        // plays.
        UpdateHP(_levelDef.hp);

        OpenBreathEffect();
    }

    /// <summary>
    /// Builds the layer tree. followRotateLayer is a child of the container, so it turns with the
    /// body, with a fixed -90 degree z offset. The buff and skill layers sit under _effectLayer on
    /// actorLayer, so they move with the actor but do not rotate.
    /// </summary>
    private void InitEffect()
    {
        _followRotateLayer = new GameObject().transform;
        _followRotateLayer.SetParent(_container.transform, false);
        _followRotateLayer.name = "followRotateLayer";
        _followRotateLayer.localRotation = Quaternion.Euler(0, 0, -90);

        _effectLayer = new GameObject().transform;
        _effectLayer.SetParent(LayerManager.actorLayer);
        _effectLayer.name = "EffectLayer";

        _buffEffLayer = new GameObject().transform;
        _buffEffLayer.SetParent(_effectLayer);
        _buffEffLayer.name = "buffEffectLayer";

        _skillEffLayer = new GameObject().transform;
        _skillEffLayer.SetParent(_effectLayer);
        _skillEffLayer.name = "transformEffectLayer";

        _effectDic = new Dictionary<string, SceneEffect>();
    }

    /// <summary>
    /// Runs once the body model exists. It copies the level's sorting layer to the renderer and UI,
    /// gives the effect layers the model scale, then builds flash, ring, avatar, skins and fly
    /// effect. It ends with UpdateBodyScale and UpdateUIPos, which need _bodyInitialRadius set just
    /// before.
    /// </summary>
    protected override void OnModelInit()
    {
        base.OnModelInit();
        _render.sortingLayerName = "Actor";
        _render.sortingOrder = _levelDef.layer;

        ACTORUI.SetSortingOrder(_levelDef.layer);
        _buffEffLayer.localScale = _initialScale;
        _skillEffLayer.localScale = _initialScale;
        _followRotateLayer.localScale = _initialScale;

        CreateInjureFlash();
        CreateHintRing();

        _avatar = new PetAvatar(_levelDef);
        _avatar.SetBody(_model, _ringRender);
        _avatar.SetFolloRotateLayer(_followRotateLayer);
        _avatar.SetEquip((int)Info.equipID, (int)Info.equipLevel);
        // Outside team mode, a skin of kind 103 becomes the circle effect and every other skin def
        // goes to SetAvatar. In team mode only the team's avatar item is applied.
        if (BattleModel.Ins.battleMode != BattleModeType.TEAM)
        {
            for (int i = 0; i < Info.skins.Count; i++)
            {
                ShopItemDef skinDef = ShopItemConfig.GetDef((int)Info.skins[i]);
                if (skinDef != null && skinDef.kind == 103)
                {
                    // The circle effect is parented to the buff layer, so it scales with body size
                    // and disappears when Invisible hides that layer.
                    _circleEffect = PoolManager.GetEffect(AssetPathUtil.GetModel("Ring/" + skinDef.itemid), 0, 0, "Actor");
                    _circleEffect.transform.SetParent(_buffEffLayer, false);
                    _circleEffect.SetSortingOrder(_levelDef.layer);
                    _circleEffect.SetLayer(-9);
                    CheckShowCircleEff();
                }
                else
                {
                    _avatar.SetAvatar(skinDef);
                }
            }
        }
        else
        {
            TeamDef teamDef = TeamConfig.GetTeamDef(Info.teamDefID);
            if (teamDef != null)
            {
                ShopItemDef skinDef = ShopItemConfig.GetDef(teamDef.avatarID);
                _avatar.SetAvatar(skinDef);
            }
        }

        if (BattleModel.Ins.mapType == MapType.MIX)
        {
            // Starts inactive; CheckInMixSky switches it on when the area calls for it.
            _flyEffect = PoolManager.GetEffect(AssetPathUtil.GetModel("Effect/t_20001"), 0, 0, "Actor");
            _flyEffect.transform.SetParent(_buffEffLayer, false);
            _flyEffect.SetSortingOrder(_levelDef.layer);
            _flyEffect.SetLayer(9);
            _flyEffect.IsActive = false;
            _battleDef = GameConfig.GetBattleDef(GameConfig.GetMapId(MapType.SKY, BattleModeType.UNLIMIT_TIME));
        }

        // Example: _initialScale.x = 0.6 gives a radius of 69.6.
        _bodyInitialRadius = 116f * _initialScale.x;

        UpdateBodyScale(Info.size);
        UpdateUIPos();
    }

    /// <summary>
    /// The flash sprite is a child of the model and starts transparent; UpdateHP tweens it to
    /// _normalColor and OnInjureRecover fades it back.
    /// </summary>
    private void CreateInjureFlash()
    {
        _flashEffect = GameObject.Instantiate(ResourceManager.GetResource(AssetPathUtil.GetEffectPath("Flash")) as GameObject).GetComponent<SpriteRenderer>();
        _flashEffect.transform.SetParent(_model.transform, false);
        _flashEffect.sortingLayerName = "ActorUI";
        _flashEffect.color = ColorUtil.TRANSPARENT;
    }

    /// <summary>
    /// Picks the ring relative to the local player's level. Example, with my level 5 and
    /// protectLevel 2: a level 2 pet gets SELF, level 3 gets LOW, level 5 gets SAME. A level 7 pet
    /// gets HIGH unless its protectLevel is 5 or more, which gives SELF. My own ball and, in team
    /// mode, teammates always get SELF.
    /// </summary>
    private void CreateHintRing()
    {
        LevelDef selfLevelDef;
        if (BattleModel.Instance.IsMyBall(Info.id))
        {
            _ringType = HintRingType.SELF;
        }
        else if (BattleModel.Ins.battleMode == BattleModeType.TEAM && (BattleModel.Ins.MyInfo.TeamName == Info.teamDefID))
        {
            _ringType = HintRingType.SELF;
        }
        else
        {
            selfLevelDef = LevelConfig.GetDef(BattleModel.Instance.MyInfo.animalid);
            if (_levelDef.level < selfLevelDef.level)
            {
                if (_levelDef.level <= selfLevelDef.protectLevel)
                {
                    _ringType = HintRingType.SELF;
                }
                else
                {
                    _ringType = HintRingType.LOW;
                }
            }
            else if (_levelDef.level == selfLevelDef.level)
            {
                _ringType = HintRingType.SAME;
            }
            else if (selfLevelDef.level <= _levelDef.protectLevel)
            {
                _ringType = HintRingType.SELF;
            }
            else
            {
                _ringType = HintRingType.HIGH;
            }
        }

        // The ring type value itself forms the "Ring/" asset path, so each HintRingType needs a
        // matching prefab.
        GameObject ring = GameObject.Instantiate(ResourceManager.GetResource(AssetPathUtil.GetModel("Ring/" + _ringType)) as GameObject);
        ring.transform.SetParent(_model.transform, false);
        _ringRender = ring.GetComponent<SpriteRenderer>();
    }

    public float NetAngle
    {
        get
        {
            return _netAngle;
        }
    }

    /// <summary>
    /// When an actor is used again, any existing ActorUI and TopUI are kept and just brought back
    /// online. Team mode shows the team id; other modes show the sex.
    /// </summary>
    protected void InitUI()
    {
        if (ACTORUI == null)
        {
            ACTORUI = new ActorUI();
        }
        ACTORUI.Online();
        ACTORUI.SetName(Info.name);
        if (BattleModel.Ins.battleMode == BattleModeType.TEAM)
        {
            ACTORUI.SetTeamID(Info.teamDefID);
        }
        else
        {
            ACTORUI.SetSex(Info.sex);
        }

        if (TOPUI == null)
        {
            TOPUI = new TopUI();
        }
        TOPUI.Online();
    }

    /// <summary>
    /// Puts the name/HP content just below the body edge and the top content and emotion just above
    /// it, 20 units out. Example: radius 58 at scale 1.1 gives offsets of -83.8 and +83.8.
    /// </summary>
    private void UpdateUIPos()
    {
        UIUtil.SetAnchoredPosition(ACTORUI.bottomContent, 0, -_bodyInitialRadius * _bodyScale - 20);
        UIUtil.SetAnchoredPosition(ACTORUI.topContent, 0, _bodyInitialRadius * _bodyScale + 20);
        UIUtil.SetAnchoredPosition(TOPUI.EMOTION, 0, _bodyInitialRadius * _bodyScale + 20);
    }

    /// <summary>
    /// base.Update runs even for dead actors. After that, a dead actor gets no movement, rotation,
    /// avatar update, UI tracking or effect sweep.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (_isDead)
        {
            return;
        }

        NetMoving();
        DirectionUpdate();

        _avatar.Update();

        if (ACTORUI != null)
        {
            // The UI roots are not children of the actor, so they are moved to Position every
            // frame.
            ACTORUI.TROOT.transform.localPosition = Position;
            ACTORUI.Update();
        }

        if (TOPUI != null)
        {
            TOPUI.TROOT.transform.localPosition = Position;
            TOPUI.Update();
        }

        CheckClearEffect();
    }

    /// <summary>
    /// Writes into Info.curhp, so ChangeModel in team mode can reuse the value. The flash runs only
    /// when asked for and the actor is visible: 0.1 s to _normalColor, then 0.1 s back to
    /// transparent. _flashTweener holds the running tween so ClearAlphaTweenerEffect can kill it.
    /// </summary>
    public void UpdateHP(uint curHp, bool showEffect = false)
    {
        Info.curhp = curHp;
        ACTORUI.UpdateHp(curHp, _levelDef.hp);

        if (showEffect && !_isInvisible)
        {
            _avatar.ShowHitEffect();
            _flashTweener = _flashEffect.DOColor(_normalColor, 0.1f).OnComplete(OnInjureRecover);
        }
    }

    public override void SetNetMovePos(Vector3 pos, float angle)
    {
        base.SetNetMovePos(pos, angle);

        // The server angle is negated for the client's rotation direction; Show uses the same
        // convention.
        _netAngle = angle * -1;
    }

    private void OnInjureRecover()
    {
        _flashTweener = _flashEffect.DOColor(ColorUtil.TRANSPARENT, 0.1f);
    }

    /// <summary>
    /// A value below 50 turns on the UI's water-lake effect; 50 or above turns it off.
    /// </summary>
    public void UpdateWater(uint water)
    {
        if (water < 50)
        {
            ShowWaterLakeEffect();
        }
        else
        {
            HideWaterLakeEffect();
        }
    }

    public LevelDef levelDef
    {
        get
        {
            return _levelDef;
        }
    }

    /// <summary>
    /// Returns early when the id is unchanged, so callers that need HP or scale reset must do that
    /// themselves, as Relife and Show do. An id of 0 is logged and ignored.
    /// </summary>
    public void ChangeModel(uint newModelID, bool isShowEffect = true)
    {
        if (newModelID == _info.animalid)
        {
            return;
        }

        if (newModelID == 0)
        {
            Debug.LogError("newmodel id:" + newModelID);
            return;
        }

        _levelDef = LevelConfig.GetDef(newModelID);
        if (_levelDef == null)
        {
            return;
        }
        // The circle and fly checks read the new _levelDef, so they must run after it is assigned.
        CheckShowCircleEff();
        CheckInMixSky();

        _info.animalid = newModelID;
        // Outside team mode a level change refills HP to the new level's maximum; in team mode
        // current HP is kept and only the maximum changes.
        if (BattleModel.Ins.battleMode != BattleModeType.TEAM)
        {
            UpdateHP(_levelDef.hp);
        }
        else
        {
            UpdateHP(Info.curhp);
        }

        _modelUrl = AssetPathUtil.GetModel("Actor/" + _info.animalid);
        _render.sprite = PoolManager.GetSprite(_modelUrl);

        ChangeSortingOrder();

        // Here the radius comes from LevelConfig's body scale, not _initialScale.x: a body scale
        // of 0.6 gives 69.6.
        float bodyScale = LevelConfig.GetBodyScale(newModelID);
        _bodyInitialRadius = 116f * bodyScale;
        ResetInitialScale(bodyScale);

        _followRotateLayer.localScale = _initialScale;
        _buffEffLayer.localScale = _initialScale;
        _skillEffLayer.localScale = _initialScale;
        // The effect layer is scaled by the size multiplier _bodyScale; the model scale reaches it
        // through its child layers above.
        GameObjectUtil.SetScale(_effectLayer, _bodyScale, _bodyScale, _bodyScale);

        uint hintRingType;
        // If this is my ball, my level changed, so every other pet's ring is recomputed against
        // it. Otherwise only this pet's ring is recomputed against my level.
        if (BattleModel.Instance.IsMyBall(_info.id))
        {
            // Skips this actor, teammates in team mode, and pets that have no levelDef yet. The
            // branches mirror CreateHintRing, with this pet in the local player's place.
            List<Pet> petList = PetManager.GetPetList();
            int len = petList.Count;
            for (int i = 0; i < len; i++)
            {
                if (petList[i] == this || (BattleModel.Ins.battleMode == BattleModeType.TEAM && BattleModel.Ins.MyInfo.TeamName == petList[i].Info.teamDefID) || petList[i].levelDef == null)
                {
                    continue;
                }

                if (petList[i].levelDef.level < levelDef.level)
                {
                    if (petList[i].levelDef.level <= _levelDef.protectLevel)
                    {
                        hintRingType = HintRingType.SELF;
                    }
                    else
                    {
                        hintRingType = HintRingType.LOW;
                    }
                }
                else if (petList[i].levelDef.level == levelDef.level)
                {
                    hintRingType = HintRingType.SAME;
                }
                else if (levelDef.level <= petList[i].levelDef.protectLevel)
                {
                    hintRingType = HintRingType.SELF;
                }
                else
                {
                    hintRingType = HintRingType.HIGH;
                }

                petList[i].ChangeHintRing(hintRingType);
            }
        }
        else
        {
            if (BattleModel.Ins.battleMode != BattleModeType.TEAM || (BattleModel.Ins.MyInfo.TeamName != Info.teamDefID))
            {
                LevelDef selfLevelDef = LevelConfig.GetDef(BattleModel.Instance.MyInfo.animalid);
                if (levelDef.level < selfLevelDef.level)
                {
                    if (selfLevelDef != null && levelDef.level <= selfLevelDef.protectLevel)
                    {
                        hintRingType = HintRingType.SELF;
                    }
                    else
                    {
                        hintRingType = HintRingType.LOW;
                    }
                }
                else if (levelDef.level == selfLevelDef.level)
                {
                    hintRingType = HintRingType.SAME;
                }
                else if (selfLevelDef.level <= _levelDef.protectLevel)
                {
                    hintRingType = HintRingType.SELF;
                }
                else
                {
                    hintRingType = HintRingType.HIGH;
                }
                ChangeHintRing(hintRingType);
            }
        }
    }

    /// <summary>
    /// Sends the new level to the avatar and UI and re-sorts the live effects. The circle effect is
    /// enlarged to 1.3 while the avatar reports that a vehicle can show.
    /// </summary>
    protected virtual void ChangeSortingOrder()
    {
        _avatar.ChangeAnimal(_levelDef);
        ACTORUI.SetSortingOrder(_levelDef.layer);
        UpdateEffectsSoringLayer();
        if (_circleEffect != null)
        {
            _circleEffect.SetSortingOrder(_render.sortingOrder);
            if (_avatar.VehicleCanShow())
            {
                _circleEffect.transform.localScale = Vector3.one * 1.3f;
            }
            else
            {
                _circleEffect.transform.localScale = Vector3.one;
            }
        }
        if(_flyEffect != null)
        {
            _flyEffect.SetSortingOrder(_render.sortingOrder);
        }
    }

    /// <summary>
    /// The area id is always stored, but the fly effect is re-checked only when the floor type
    /// changes; moving between areas of the same type leaves it as it is.
    /// </summary>
    public void ChangeArea(FloorType newArea, uint newAreaID)
    {
        bool isDiffArea = !(newArea == CurAreaType);
        _curFloorType = newArea;
        _curAreaID = newAreaID;
        if (!isDiffArea)
        {
            return;
        }
        CheckInMixSky();
    }

    /// <summary>
    /// The fly effect shows only on MIX maps, when the animal's type is not SKY, the current area
    /// is in the sky battle's landIDList, and buff 15 is absent.
    /// </summary>
    private void CheckInMixSky()
    {
        if (BattleModel.Ins.mapType != MapType.MIX)
        {
            return;
        }
        if(_flyEffect != null)
        {
            if ((uint)_levelDef.type != MapType.SKY)
            {
                if (_battleDef.landIDList.Contains(_curAreaID) && !HasBuff(15))
                {
                    _flyEffect.IsActive = true;
                }
                else
                {
                    _flyEffect.IsActive = false;
                }
            }
            else
            {
                _flyEffect.IsActive = false;
            }
        }
    }

    /// <summary>
    /// Shows the circle effect at or above the map type's show level and hides it below; without a
    /// circle effect this does nothing.
    /// </summary>
    private void CheckShowCircleEff()
    {
        uint showLevel = ShopItemConfig.GetCircleShowLevel(BattleModel.Ins.mapType);
        if (_circleEffect != null)
        {
            if (_levelDef.level >= showLevel)
            {
                _circleEffect.IsActive = true;
            }
            else if (_circleEffect.IsActive)
            {
                _circleEffect.IsActive = false;
            }
        }
    }

    public void InWater()
    {
        ShowTransformEffect(AssetPathUtil.GetEffectPath("s_30002"));
    }

    /// <summary>
    /// The transform effect is removed before Visible runs, because Visible does nothing while one
    /// exists. Going into a hole keeps the actor hidden.
    /// </summary>
    public void OutWater(FloorType targetFloor)
    {
        RemoveTransformEffect(AssetPathUtil.GetEffectPath("s_30002"));
        if (targetFloor != FloorType.FloorTypeHole)
        {
            Visible();
        }
    }

    /// <summary>
    /// Does nothing while a transform effect is present or the actor is already hidden. This is why
    /// AddBuffEffect and AddBuffSpecialEffect call Invisible before ShowTransformEffect. Running
    /// tweens are killed first, then the body shrinks to zero over 0.3 s and the buff layer and UI
    /// are hidden.
    /// </summary>
    public void Invisible()
    {
        if (_transformEffect != null)
        {
            return;
        }

        if (_isInvisible)
        {
            return;
        }

        _isInvisible = true;
        ClearAlphaTweenerEffect(false);
        ClearScaleTweenerEffect();
        CloseTransformEffect();

        _avatar.Invisible();
        _transfScaleTweener = transform.DOScale(0f, 0.3f);
        _buffEffLayer.gameObject.SetActive(false);
        ACTORUI.Hide();
    }

    /// <summary>
    /// Mirrors Invisible: it grows the body back to the current _bodyScale over 0.3 s. The actor UI
    /// stays hidden while buff 15 is active.
    /// </summary>
    public void Visible()
    {
        if (_transformEffect != null)
        {
            return;
        }

        if (!_isInvisible)
        {
            return;
        }

        _isInvisible = false;
        ClearAlphaTweenerEffect(false);
        ClearScaleTweenerEffect();

        _avatar.Visible();
        _transfScaleTweener = transform.DOScale(_bodyScale, 0.3f);
        _buffEffLayer.gameObject.SetActive(true);

        if (!HasBuff(15))
        {
            ACTORUI.Show();
        }
    }

    /// <summary>
    /// Size levels 0, 1 and 2 map to 1.0, 1.1 and 1.2; every other value maps to 1.3. While
    /// invisible the transform keeps its zero scale, and Visible later tweens to the new value. UI
    /// offsets update either way.
    /// </summary>
    public void UpdateBodyScale(uint scaleLevel)
    {
        Info.size = scaleLevel;
        if (scaleLevel == 0)
        {
            _bodyScale = 1.0f;
        }
        else if (scaleLevel == 1)
        {
            _bodyScale = 1.1f;
        }
        else if (scaleLevel == 2)
        {
            _bodyScale = 1.2f;
        }
        else
        {
            _bodyScale = 1.3f;
        }

        ClearScaleTweenerEffect();
        if (!_isInvisible)
        {
            GameObjectUtil.SetScale(transform, _bodyScale, _bodyScale, 1f);
            GameObjectUtil.SetScale(_effectLayer, _bodyScale, _bodyScale, _bodyScale);
        }
        UpdateUIPos();
    }

    /// <summary>
    /// Only swaps the ring sprite from the pool; the ring object made by CreateHintRing is reused.
    /// </summary>
    public void ChangeHintRing(uint ringType)
    {
        if (_ringType == ringType)
        {
            return;
        }

        _ringType = ringType;
        string url = AssetPathUtil.GetModel("Ring/" + _ringType);
        _ringRender.sprite = PoolManager.GetSprite(url);
    }

    public PetInfo Info
    {
        get
        {
            return _info;
        }
    }

    /// <summary>
    /// The effect layers live under actorLayer, not under this actor, so each position change is
    /// copied to them by hand.
    /// </summary>
    public override Vector3 Position
    {
        get
        {
            return base.Position;
        }
        set
        {
            base.Position = value;
            _effectLayer.localPosition = value;

            if(_unscaleSkillEffLayer != null)
            {
                _unscaleSkillEffLayer.localPosition = value;
            }
        }
    }

    /// <summary>
    /// While auto-rotating, the angle grows by speed times frame time: 720°/s at 60 fps adds 12°
    /// per frame. Otherwise it eases toward _netAngle with t = 18·deltaTime, which Quaternion.Lerp
    /// clamps to 1. The x and y parts are then zeroed so only z rotation remains.
    /// </summary>
    protected virtual void DirectionUpdate()
    {
        if (_isAutoRotating)
        {
            _currAngle += Time.deltaTime * _autoRotateSpeed;
            transform.localRotation = Quaternion.Euler(0, 0, _currAngle);
        }
        else
        {
            Quaternion targetRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(0, 0, _netAngle), 18 * Time.deltaTime);
            targetRotation.Set(0, 0, targetRotation.z, targetRotation.w);
            transform.localRotation = targetRotation;
        }
    }

    /// <summary>
    /// Brings a dead actor back under a new ball id. State is reset before the effects are cleared
    /// and the model is changed. HP is refilled at the end because ChangeModel skips everything
    /// when the animal id is the same.
    /// </summary>
    public void Relife(MsgS2CRelife msg)
    {
        ResetState(false);

        _info.id = msg.ballId;

        // The snap coordinates are used as client coordinates directly, unlike Show, which
        // converts with BattleUtil.ToClientPos.
        _posHelp.Set(msg.SnapInfo.Snapx, msg.SnapInfo.Snapy, 0);
        Position = _posHelp;
        netPosition = Position;

        ClearEffects();
        ClearHideEffect();

        _avatar.Reset();
        ChangeModel(msg.animalid);
        UpdateBodyScale(msg.animalsize);

        OpenBreathEffect();
        UpdateHP(_levelDef.hp);

        IsActive = true;
        _moveTarget = null;
    }

    /// <summary>
    /// Like Relife, but HP, water and facing come from the message, and the rotation snaps straight
    /// to the angle instead of easing.
    /// </summary>
    public void Show(MsgPlayerBall msg)
    {
        ResetState(false);
        OpenBreathEffect();
        
        transform.localScale = Vector3.one;

        _posHelp = BattleUtil.ToClientPos(msg.x, msg.y, _posHelp);
        Position = _posHelp;
        ClearHideEffect();

        _avatar.Reset();
        ChangeModel(msg.level);
        UpdateBodyScale(msg.animalsize);
        UpdateHP(msg.hp);
        UpdateWater(msg.water);

        _netAngle = msg.angle * -1;
        _transform.localRotation = Quaternion.Euler(0, 0, _netAngle);
        _isDead = false;
    }

    /// <summary>
    /// ResetState(true) marks the actor dead so Update stops. With no killer the actor hides at
    /// once; otherwise MoveTo heads toward the killer.
    /// </summary>
    public void Dead(Pet killer = null)
    {
        ResetState(true);
        ClearHideEffect();
        ClearEffects();

        _avatar.Reset();
        if (killer == null)
        {
            this.Hide();
        }
        else
        {
            MoveTo(killer);
        }
    }

    /// <summary>
    /// Skipped while on the hole floor. Effects that follow the actor go to a lazily created
    /// unscaled layer or to the skill layer, and both are tracked in _effectDic. Other effects are
    /// pooled at the current position under actorLayer and are not tracked.
    /// </summary>
    public void ReleaseSkill(RetMsgCastSkill msg)
    {
        SkillDef skillDef = SkillConfig.GetDef(msg.SkillID);

        if (_curFloorType == FloorType.FloorTypeHole)
        {
            return;
        }

        if (skillDef != null && skillDef.releaseEffect > 0)
        {
            string effUrl = AssetPathUtil.GetEffectPath(skillDef.releaseEffect.ToString());

            SceneEffect eff;
            if (skillDef.releaseEffFollow)
            {
                if (skillDef.releaseEffunscale)
                {
                    // This layer sits under actorLayer like _effectLayer, and the Position,
                    // IsActive and Dispose code handles it only when it is non-null.
                    if (_unscaleSkillEffLayer == null)
                    {
                        _unscaleSkillEffLayer = new GameObject().transform;
                        _unscaleSkillEffLayer.SetParent(LayerManager.actorLayer);
                        _unscaleSkillEffLayer.name = "unscaleSkillLayer";
                    }
                    eff = AddEffect(effUrl, _unscaleSkillEffLayer, skillDef.releaseEffTime);
                }
                else
                {
                    eff = AddEffect(effUrl, _skillEffLayer, skillDef.releaseEffTime);

                }
            }
            else
            {
                int order = 0;
                if (_render != null)
                {
                    order = _render.sortingOrder;
                }

                eff = PoolManager.GetEffect(effUrl, skillDef.releaseEffTime, order, "Actor");
                eff.Position = Position;
                eff.transform.SetParent(LayerManager.actorLayer, false);
            }

            eff.SetLayer(skillDef.releaseEffLayer);
            if (skillDef.releaseEffRotate)
            {
                eff.transform.localEulerAngles = transform.localEulerAngles;
            }
        }
    }

    /// <summary>
    /// Flag 0 adds the buff, without a duplicate in _buffList; any other flag removes it. The
    /// special effect is applied before the buff's visual effect.
    /// </summary>
    public void UpdateBuff(MsgBufEffectNty msg, SkillDef def)
    {
        if (msg.Flag == 0)
        {
            if (!_buffList.Contains(msg.BufType))
            {
                _buffList.Add(msg.BufType);
            }
            AddBuffSpecialEffect(msg.SkillID, msg.BufType, msg.BallType, msg.BufTime);
            AddBuffEffect(msg.SkillID, msg.BufType);
        }
        else
        {
            _buffList.Remove(msg.BufType);

            RemoveBuffSpecialEffect(msg.SkillID, msg.BufType);
            RemoveBuffEffect(msg.SkillID, msg.BufType);
        }
    }

    /// <summary>
    /// Applies the effects only; _buffList is not changed here, so HasBuff sees only buffs added
    /// through UpdateBuff.
    /// </summary>
    public void UpdateBuffList(List<MsgBufItem> buffList)
    {
        int len = buffList.Count;
        for (int i = 0; i < len; i++)
        {
            AddBuffSpecialEffect(buffList[i].SkillID, buffList[i].buftype, buffList[i].balltype, buffList[i].LeftTime);
            AddBuffEffect(buffList[i].SkillID, buffList[i].buftype);
        }
    }

    public bool HasBuff(uint buffType)
    {
        return _buffList.Contains(buffType);
    }

    /// <summary>
    /// An else-if chain, so only the first matching branch runs and branch order decides which
    /// effect a buff gets. It returns early for an unknown skill.
    /// </summary>
    private void AddBuffSpecialEffect(uint skillID, uint buffType, uint ballType, float leftTime)
    {
        SkillDef skillDef = SkillConfig.GetDef(skillID);
        if (skillDef == null)
        {
            return;
        }
        // Buff 8 with a nonzero ball type hides the body and shows that food model as the
        // transform effect. The skill layer's scale is reset to 1 first.
        if (buffType == 8)
        {
            string prefabUrl = string.Empty;
            if (ballType > 0)
            {
                prefabUrl = AssetPathUtil.GetModel("Food/" + ballType);
            }
            if (!string.IsNullOrEmpty(prefabUrl))
            {
                Invisible();
                GameObjectUtil.SetScale(_skillEffLayer, 1, 1, 1f);
                ShowTransformEffect(prefabUrl);
            }
        }
        else if (skillID == 4 || skillID == 5001)
        {
            // Auto-rotation starts from the body's current z angle so the spin has no jump.
            _isAutoRotating = true;
            _startAngle = transform.localRotation.eulerAngles.z;
            _currAngle = _startAngle;

            _autoRotateSpeed = 720;
        }
        else if (buffType == 17 && skillID == 13)
        {
            _isAutoRotating = true;
            _startAngle = transform.localRotation.eulerAngles.z;
            _currAngle = _startAngle;

            _autoRotateSpeed = 1080;
        }
        else if ((skillID == 1003 || buffType == 20) && BattleModel.Ins.IsMyBall(Info.id))
        {
            // Only the local player's ball gets this UI overlay; later buffs reuse the same
            // container.
            if (_mozhiEffect == null)
            {
                _mozhiEffect = new UIContainer(100f, 100f);
                if(skillID == 1003)
                {
                    _mozhiEffect.AddContent(AssetPathUtil.GetModel("Effect/moshui_01"));
                }
                else if(skillID == 1110)
                {
                    _mozhiEffect.AddContent(AssetPathUtil.GetModel("Effect/111002"));
                }
                else if(skillID == 1202)
                {
                    _mozhiEffect.AddContent(AssetPathUtil.GetModel("Effect/120202"));
                }
                GameObjectUtil.AddChild(LayerManager.uiLayer, _mozhiEffect.RectTransform);
                _mozhiEffect.RectTransform.SetSiblingIndex(0);
            }
            else
            {
                _mozhiEffect.SetActive(true);
            }
        }
        else if (Info.animalid == skillDef.specBufAnimalID)
        {
            if(BattleModel.Ins.mapType == MapType.MIX || BattleModel.Ins.mapType == MapType.SPACE_SURVIVAL)
            {
                _render.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL + _levelDef.type, AssetPathUtil.GetModel("Actor/" + Info.animalid + "a"));
            }
            else
            {
                _render.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL + BattleModel.Ins.mapType, AssetPathUtil.GetModel("Actor/" + Info.animalid + "a"));
            }
        }
        else if (buffType == 4)
        {
            _avatar.ShowMissEffect();
        }
        else if (buffType == 15)
        {
            // Buff 15 makes the local player's own ball half transparent and deactivates every
            // other actor.
            if (Info.id == BattleModel.Ins.MyInfo.ballId)
            {
                _avatar.SetAlpha(0.5f);
            }
            else
            {
                IsActive = false;
            }
        }
        else if ((skillID == 1101 && buffType == 9) ||
                 (skillID == 1207 && buffType == 2))
        {
            // Raises the body's sort order to 9999 and pulses the scale to 1.8 and back to 1 over
            // 0.25 s each; RemoveBuffSpecialEffect restores the order.
            _avatar.ChangeBodyOrder(9999);
            transform.DOScale(1.8f, 0.25f).OnComplete(() =>
            {
                transform.DOScale(1f, 0.25f);
            });
        }
        else if (buffType == 33)
        {
            ACTORUI.ShowTimeBar(skillDef.debuffValueDic[33].millSeconds);
        }
    }

    /// <summary>
    /// Undoes AddBuffSpecialEffect for one buff. The chain is ordered differently from the add
    /// side: any skill with specBufAnimalID above 0 only gets its sprite restored from _modelUrl.
    /// </summary>
    private void RemoveBuffSpecialEffect(uint skillID, uint buffType)
    {
        SkillDef skillDef = SkillConfig.GetDef(skillID);
        // Visible runs after the transform effect is removed, since it does nothing while one
        // exists.
        if (buffType == 8)
        {
            if (_transformEffect != null)
            {
                RemoveTransformEffect(_transformEffect.modelUrl);
            }
            Visible();
        }
        else if (skillDef != null && skillDef.specBufAnimalID > 0)
        {
            if (_render != null)
            {
                _render.sprite = PoolManager.GetSprite(_modelUrl);
            }
        }
        else if (skillID == 4 || skillID == 5001 ||
                 (buffType == 17 && skillID == 13))
        {
            _isAutoRotating = false;
        }
        else if ((skillID == 1003 || buffType == 20 || skillID == 1202) && _mozhiEffect != null)
        {
            _mozhiEffect.SetActive(false);
        }
        else if (buffType == 4)
        {
            if (_avatar != null)
            {
                _avatar.HideMissEffect();
            }
        }
        else if (buffType == 15)
        {
            if (Info.id == BattleModel.Ins.MyInfo.ballId)
            {
                _avatar.SetAlpha(1);
            }
            else
            {
                IsActive = true;
            }
        }
        else if ((skillID == 1101 && buffType == 9) ||
                 (skillID == 1207 && buffType == 2))
        {
            _avatar.ChangeBodyOrder(_levelDef.layer);
        }
        else if (buffType == 33)
        {
            ACTORUI.HideTimeBar();
        }
    }

    /// <summary>
    /// A URL already in _effectDic is only played again. For a new one, a hide-self skill shows it
    /// in place of the body, and other skills show it as an untimed buff effect.
    /// </summary>
    private void AddBuffEffect(uint skillID, uint buffType)
    {
        SkillDef skillDef = SkillConfig.GetDef(skillID);
        if (skillDef == null)
        {
            return;
        }
        if (!skillDef.HasBuffEffect(buffType))
        {
            return;
        }
        string url = AssetPathUtil.GetEffectPath(skillDef.GetBuffEffect(buffType).ToString());
        SceneEffect eff;
        if (_effectDic.ContainsKey(url))
        {
            eff = _effectDic[url];
            eff.Play();
        }
        else
        {
            if (skillDef.isHideSelf)
            {
                Invisible();
                ShowTransformEffect(url);
            }
            else
            {
                ShowBuffEffect(url, 0, skillDef.buffEffFollow);
            }
        }
    }

    /// <summary>
    /// Hide-self skills drop their transform effect and show the actor again unless it is in a
    /// hole. Other skills cache their effect and drop its entry. An optional end effect then plays
    /// on the skill layer for endEffTime.
    /// </summary>
    private void RemoveBuffEffect(uint skillID, uint buffType)
    {
        SkillDef skillDef = SkillConfig.GetDef(skillID);
        if (skillDef == null)
        {
            return;
        }
        if (!skillDef.HasBuffEffect(buffType))
        {
            return;
        }
        string url = AssetPathUtil.GetEffectPath(skillDef.GetBuffEffect(buffType).ToString());
        SceneEffect eff;
        if (skillDef.isHideSelf)
        {
            RemoveTransformEffect(url);
            if (_curFloorType != FloorType.FloorTypeHole)
            {
                Visible();
            }
        }
        else if (_effectDic.ContainsKey(url))
        {
            eff = _effectDic[url];
            _effectDic.Remove(url);
            eff.Cache();
        }

        if (skillDef.endEffect > 0)
        {
            string endEffectUrl = AssetPathUtil.GetEffectPath(skillDef.endEffect.ToString());
            AddEffect(endEffectUrl, _skillEffLayer, skillDef.endEffTime);
        }
    }

    /// <summary>
    /// Plays the protection effect on the buff layer for the given seconds, 5 by default.
    /// </summary>
    public void OpenProtectedEffect(float time = 5)
    {
        string url = AssetPathUtil.GetEffectPath("s_30003");
        ShowBuffEffect(url, time, false);
    }

    private void ShowBuffEffect(string effUrl, float time = 0, bool isFollow = false)
    {
        if (isFollow)
        {
            AddEffect(effUrl, _followRotateLayer, time);
        }
        else
        {
            AddEffect(effUrl, _buffEffLayer, time);
        }
    }

    /// <summary>
    /// Keeps at most one transform effect: the old one is removed and cached before the new one is
    /// added on the skill layer.
    /// </summary>
    public void ShowTransformEffect(string effUrl, float time = 0)
    {
        if (_transformEffect != null)
        {
            RemoveTransformEffect(_transformEffect.modelUrl);
        }

        _transformEffect = AddEffect(effUrl, _skillEffLayer, time);
    }

    public void ShowEffect(string effUrl, float time = 0)
    {
        AddEffect(effUrl, _skillEffLayer, time);
    }

    /// <summary>
    /// Each new or renewed instance takes the body renderer's sort order, or 0 before a renderer
    /// exists. A cached entry is replaced with a fresh pooled instance; a live one is restarted
    /// with Play(time). The returned effect is the one stored in _effectDic.
    /// </summary>
    private SceneEffect AddEffect(string effUrl, Transform layer, float time = 0)
    {
        SceneEffect eff;
        if (_effectDic.ContainsKey(effUrl))
        {
            eff = _effectDic[effUrl];
            if (eff.isCache)
            {
                _effectDic.Remove(effUrl);

                int order = 0;
                if (_render != null)
                {
                    order = _render.sortingOrder;
                }
                eff = PoolManager.GetEffect(effUrl, time, order, "Actor");
                eff.transform.SetParent(layer, false);

                _effectDic.Add(effUrl, eff);
            }
            else
            {
                eff.Play(time);
            }
        }
        else
        {
            int order = 0;
            if (_render != null)
            {
                order = _render.sortingOrder;
            }
            eff = PoolManager.GetEffect(effUrl, time, order, "Actor");
            eff.transform.SetParent(layer, false);

            _effectDic.Add(effUrl, eff);
        }
        return eff;
    }

    private void RemoveEffect(string effectUrl)
    {
        if (_effectDic.ContainsKey(effectUrl))
        {
            _effectDic[effectUrl].Cache();
            _effectDic.Remove(effectUrl);
        }
    }

    /// <summary>
    /// Only removes the transform effect whose URL matches, so a stale URL does not remove a newer
    /// effect.
    /// </summary>
    public void RemoveTransformEffect(string url)
    {
        if (_transformEffect != null && _transformEffect.modelUrl.Equals(url))
        {
            RemoveEffect(_transformEffect.modelUrl);
            _transformEffect = null;
        }
    }

    /*
     * Buff和伤害结束需要时间
     * 先不清除Cache, 到空闲的时候再清除
     * 该方法是定期清除标记为cache的buffeffect
     */
    private void CheckClearEffect()
    {
        // Example: with the 1-second interval, a sweep happens at most once per second, however
        // many frames pass.
        if (Time.time - _lastCheckTime > _checkInterval)
        {
            _lastCheckTime = Time.time;
            // Keys are gathered into _clearList first, because removing entries while enumerating
            // the dictionary would throw.
            Dictionary<string, SceneEffect>.KeyCollection keys = _effectDic.Keys;
            foreach (string key in keys)
            {
                if (_effectDic[key].isCache)
                {
                    _clearList.Add(key);
                }
            }
            int len = _clearList.Count;
            for (int i = 0; i < len; ++i)
            {
                _effectDic.Remove(_clearList[i]);
            }
            _clearList.Clear();
        }
    }

    /// <summary>
    /// Caches every tracked effect and empties the dictionary. It also turns the buff layer back
    /// on, since Invisible may have hidden it, and forgets the transform effect.
    /// </summary>
    private void ClearEffects()
    {
        Dictionary<string, SceneEffect>.ValueCollection values = _effectDic.Values;
        foreach (SceneEffect effect in values)
        {
            effect.Cache();
        }

        _effectDic.Clear();

        _buffEffLayer.gameObject.SetActive(true);
        _transformEffect = null;
    }

    /// <summary>
    /// Re-sorts only live effects to the body's order; cached ones are left for the sweep.
    /// </summary>
    private void UpdateEffectsSoringLayer()
    {
        if (_render == null)
        {
            return;
        }
        foreach (SceneEffect effect in _effectDic.Values)
        {
            if (effect.isCache)
            {
                continue;
            }
            effect.SetSortingOrder(_render.sortingOrder);
        }
    }

    private void CloseTransformEffect()
    {
        if (_transformEffect != null)
        {
            RemoveEffect(_transformEffect.modelUrl);
        }
        _transformEffect = null;
    }

    /// <summary>
    /// Kills the invisibility and scale tweens, puts body and ring colours back, and snaps the
    /// actor and effect layer to the current _bodyScale, which undoes a half-finished shrink.
    /// </summary>
    private void ClearHideEffect()
    {
        ClearAlphaTweenerEffect(true);
        ClearScaleTweenerEffect();

        if (_render != null)
        {
            _render.color = _normalColor;
        }
        if (_ringRender != null)
        {
            _ringRender.color = _normalColor;
        }
        GameObjectUtil.SetScale(transform, _bodyScale, _bodyScale, 1f);
        GameObjectUtil.SetScale(_effectLayer, _bodyScale, _bodyScale, 1f);
    }

    /// <summary>
    /// Kill(false) stops the flash tween without completing it, so OnInjureRecover never runs; the
    /// flash is then set transparent directly.
    /// </summary>
    private void ClearAlphaTweenerEffect(bool isResume)
    {
        if (_avatar != null)
        {
            _avatar.ClearInvisibleEffect(isResume);
        }

        if (_flashTweener != null)
        {
            _flashTweener.Kill(false);
        }
        _flashTweener = null;
        if (_flashEffect != null)
        {
            _flashEffect.color = ColorUtil.TRANSPARENT;
        }
    }

    private void ClearScaleTweenerEffect()
    {
        if (_transfScaleTweener != null)
        {
            _transfScaleTweener.Kill(false);
        }
        _transfScaleTweener = null;
    }

    /// <summary>
    /// Clears the per-life flags and buffs; only a living actor is reactivated here.
    /// </summary>
    private void ResetState(bool isDead)
    {
        _isInvisible = false;
        _isDead = isDead;
        _isAutoRotating = false;
        _buffList.Clear();
        if (!isDead)
        {
            IsActive = true;
        }
    }

    /// <summary>
    /// The effect layers are outside the actor's hierarchy, so they are toggled only when the state
    /// actually changes. The actor UI follows every assignment.
    /// </summary>
    public override bool IsActive
    {
        get
        {
            return base.IsActive;
        }
        set
        {
            if (IsActive != value)
            {
                _effectLayer.gameObject.SetActive(value);
                if (_unscaleSkillEffLayer != null)
                {
                    _unscaleSkillEffLayer.gameObject.SetActive(value);
                }
            }
            base.IsActive = value;
            if (ACTORUI != null)
            {
                ACTORUI.Show(value);
            }
        }
    }

    public void ShowWaterLakeEffect()
    {
        if (ACTORUI != null)
        {
            ACTORUI.ShowWaterLakeEffect();
        }
    }

    public void HideWaterLakeEffect()
    {
        if (ACTORUI != null)
        {
            ACTORUI.HideWaterLakeEffect();
        }
    }

    public bool IsInvisible
    {
        get
        {
            return _isInvisible;
        }
    }

    public bool IsDead
    {
        get
        {
            return _isDead;
        }
    }

    /// <summary>
    /// The hero, PetManager.hero, is only deactivated. Any other actor is parked at
    /// PoolManager.HIDE_POS with its UI roots and stays active. Either way it is marked dead,
    /// cleared of effects and breath, and its floor is reset to land.
    /// </summary>
    public override void Hide()
    {
        base.Hide();

        bool isMyBall = PetManager.hero == this;

        if (isMyBall)
        {
            IsActive = false;
        }
        else
        {
            Position = PoolManager.HIDE_POS;
            ACTORUI.TROOT.transform.localPosition = Position;
            TOPUI.TROOT.transform.localPosition = Position;
            ACTORUI.Show();
        }
        TOPUI.HideEmotion();
        ResetState(true);

        netPosition = Position;
        ClearHideEffect();
        ClearEffects();

        CloseBreathEffect();
        _avatar.Reset();

        _curFloorType = FloorType.FloorTypeLand;
    }

    /// <summary>
    /// Hide runs first so tracked effects are cached before the circle and fly effects, UI roots
    /// and base objects are destroyed. The unscaled skill layer lives under actorLayer, so it is
    /// destroyed on its own.
    /// </summary>
    public override void Dispose()
    {
        Hide();

        if(_circleEffect != null)
        {
            _circleEffect.Dispose();
            _circleEffect = null;
        }

        if(_flyEffect != null)
        {
            _flyEffect.Dispose();
            _flyEffect = null;
        }

        _isDead = true;

        GameObject.Destroy(ACTORUI.TROOT);
        GameObject.Destroy(TOPUI.TROOT);

        base.Dispose();

        if (_unscaleSkillEffLayer != null)
        {
            GameObject.Destroy(_unscaleSkillEffLayer.gameObject);
            _unscaleSkillEffLayer = null;
        }
    }
}
