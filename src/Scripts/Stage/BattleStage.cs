/*
 * Runs one battle: it loads the map's assets and scenery, logs into the room server, and then
 * mirrors the server's scene into client actors. Init builds the camera, UI and lookup tables,
 * registers the socket handlers and sends the login. Preload switches the configs to the current
 * map, optionally preloads asset bundles, then loads the background; OnMapLoaded builds the
 * scenery and dispatches COMPLETE. The login result seeds players, pets, food, skill effects and
 * trees, and each MsgScene update then adds, moves, damages, eats and removes them by server id.
 * Update ticks the UI, pets, camera, food and actors until _battleIsOver is set by the survival
 * game-over message or Hide; Dispose also clears every table and manager.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using usercmd;
using DG.Tweening;
using System;

/// <summary>
/// Overrides the BaseStage lifecycle members, and GetSType reports this stage as
/// EnumStageType.BATTLE.
/// </summary>
public class BattleStage : BaseStage 
{
    /// <summary>
    /// Guards Update and FixedUpdate: while true both return at once. The field starts false, is
    /// cleared again at the end of a successful login, and is set by the survival game-over handler
    /// and by Hide.
    /// </summary>
    protected bool _battleIsOver;
    protected GameObject _unitLayer;
    /// <summary>
    /// Created in Init and exposed through BattleUI; nearly every network handler below drives it,
    /// so Init must run before any message arrives.
    /// </summary>
    protected IBattleUI _battleUI;
    private float _mouseDownTime;
    private float _stopRadius = 1;
    private float _clickCheckTime = 0.15f;
    /// <summary>
    /// The ProtoBuf serializers for the login result and the scene message are prepared here, in
    /// the constructor, so that setup runs before the first login reply or scene update arrives.
    /// </summary>
    public BattleStage()
    {
        _sceneName = "Battle";
        _posHelp = Vector3.zero;
        _velHelp = Vector2.zero;
        ProtoBuf.Serializer.PrepareSerializer<MsgLoginResult>();
        ProtoBuf.Serializer.PrepareSerializer<MsgScene>();
        PoolManager.Setup();
    }

    private BattleCamera _camera;
    /// <summary>
    /// Food actors keyed by server ball id, so that scene moves, hits, eats and removes can find
    /// their target; _foodList holds the same objects for per-frame ticking.
    /// </summary>
    private Dictionary<uint, Food> _foodDic;
    /// <summary>
    /// Skill-effect objects, server types 101 to 199, keyed by ball id; each one is also added to
    /// _actorList so Update ticks it.
    /// </summary>
    private Dictionary<uint, SceneEffect> _effDic;
    /// <summary>
    /// Trees, used only in team mode for foods whose def has hasExp; they are keyed by ball id and
    /// updated through feedExps entries.
    /// </summary>
    private Dictionary<uint, EvilTree> _treeDic;
    /// <summary>
    /// Per-frame list of food; Update removes entries that report IsDispose or IsCache, so an eaten
    /// food can stay here while it moves to its eater.
    /// </summary>
    private List<Food> _foodList;
    /// <summary>
    /// Scratch vector reused by PreInit, AddToLayer and MoveActor to avoid allocating; each call
    /// overwrites it, so no caller may rely on its value afterwards.
    /// </summary>
    private Vector3 _posHelp;
    private Vector2 _velHelp;
    /// <summary>
    /// Set from the server frame in the login result, then incremented once per Update while the
    /// battle runs.
    /// </summary>
    private uint _curFrame;
    /// <summary>
    /// Actors ticked every frame in Update: breathing scenery pieces from PreInit and skill
    /// effects; food is kept in _foodList instead.
    /// </summary>
    private List<BaseActor> _actorList;

    public IBattleUI BattleUI
    {
        get { return _battleUI; }
    }

    /// <summary>
    /// The tables are created before AddListener and Login so that the login reply and the first
    /// scene messages have somewhere to store objects.
    /// </summary>
    public override void Init()
    {
        base.Init();
        PetManager.Init();
        _camera = new BattleCamera(GameObject.Find("Camera").transform);
        _battleUI = new BattleUI();

        _foodDic = new Dictionary<uint, Food>();
        _foodList = new List<Food>();
        _treeDic = new Dictionary<uint, EvilTree>();
        _effDic = new Dictionary<uint, SceneEffect>();

        BattleHeartBeatListener.Setup();
        AddListener();
        Login();
    }

    /// <summary>
    /// End-level definition for the current map; OnSyncPetModel compares the hero's new level
    /// against endLevel to show the top reminder panel.
    /// </summary>
    private EndLevelDef _endLevelDef;
    

    /// <summary>
    /// Every config is switched to the current map before anything reads it, and GetEndLevelDef
    /// runs after LevelConfig has switched. With asset bundles on, the bundles are preloaded first
    /// and LoadMap runs as the callback; without them LoadMap runs directly.
    /// </summary>
    public override void Preload()
    {
        LevelConfig.SwitchMap(SingletonBase<BattleModel>.Instance.mapID);
        MapConfig.SwitchMap(SingletonBase<BattleModel>.Instance.mapID);
        FoodConfig.SwitchMap(SingletonBase<BattleModel>.Instance.mapID);

        RankConfig.Switch(SingletonBase<BattleModel>.Ins.battleMode);

        _endLevelDef = LevelConfig.GetEndLevelDef(SingletonBase<BattleModel>.Instance.mapID);

        // Asks the shared font to build glyphs for the animal intro text at size 26 ahead of time.
        Global.font.RequestCharactersInTexture(LevelConfig.AllAnimalIntro.ToString(), 26);
        if (Global.IsUseAB)
        {
            List<string> abList = new List<string>();
            abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetPrefab("Model/BGCamera")));
            // Mixed and space-survival maps load the jungle, sea and sky battle atlases, and space
            // survival also loads its own; every other map type loads only its own atlas.
            if (SingletonBase<BattleModel>.Ins.mapType == MapType.MIX || SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
            {
                abList.Add(AtlasType.GetAtlasABName(AtlasType.BATTLE_MODEL + MapType.JUNGLE));
                abList.Add(AtlasType.GetAtlasABName(AtlasType.BATTLE_MODEL + MapType.SEA));
                abList.Add(AtlasType.GetAtlasABName(AtlasType.BATTLE_MODEL + MapType.SKY));
                if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
                {
                    abList.Add(AtlasType.GetAtlasABName(AtlasType.BATTLE_MODEL + SingletonBase<BattleModel>.Ins.mapType));
                }
            }
            else
            {
                abList.Add(AtlasType.GetAtlasABName(AtlasType.BATTLE_MODEL + SingletonBase<BattleModel>.Ins.mapType));
            }
            abList.Add("assets_art_sprite_materials_diveinwater");
            abList.Add("assets_art_effect_texture_materials_quan_10_add");
            abList.Add("assets_art_effect_texture_materials_dian01_add");
            abList.Add("assets_art_effect_texture_materials_dian01_add02");
            abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetEffectPath("s_30002")));
            abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetEffectPath("s_30003")));
            abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetEffectPath("Flash")));
            abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetUI("ActorUI")));
            abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetUI("FoodUI")));
            abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetUI("TopUI")));
            // One actor-model bundle per id in LevelConfig.idList, matching the models pets may
            // switch to on this map.
            for (int i = 0, imax = LevelConfig.idList.Count; i < imax; i++)
            {
                string url = AssetPathUtil.GetModel("Actor/" + LevelConfig.idList[i]);
                abList.Add(ResourceManager.GetAssetBundleName(url));
            }
            // Ring models 0 through 3 inclusive, so four bundles.
            for (int i = 0; i <= 3; i++)
            {
                abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetModel("Ring/" + i)));
            }

            // Every current food model is added; foods whose def has hasExp false also get a
            // second model with a "b" suffix, e.g. food 12 adds Food/12 and Food/12b.
            foreach (int foodID in FoodConfig.currIDList)
            {
                abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetModel("Food/" + foodID)));
                FoodDef _foodDef = FoodConfig.GetDef(foodID);
                if (!_foodDef.hasExp)
                {
                    abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetModel("Food/" + foodID + "b")));
                }
            }
            BattleDef _battleDef = GameConfig.GetBattleDef(SingletonBase<BattleModel>.Instance.mapID);
            // Land bundles use the same Static/mapType/landID path that PreInit later loads, so
            // every scenery piece is already cached.
            foreach (uint landID in _battleDef.landIDList)
            {
                abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetModel("Static/" + SingletonBase<BattleModel>.Ins.mapType + "/" + landID)));
            }
            // Empty radar names are skipped, so blank entries in the battle def add no bundle.
            foreach (string radarPathName in _battleDef.radarIDList)
            {
                if (!string.IsNullOrEmpty(radarPathName))
                {
                    abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetUI("Radar/" + SingletonBase<BattleModel>.Ins.mapType + "/" + radarPathName)));
                }
            }
            abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetUI("Radar/0")));
            // Team mode also needs the team radar image 999 and the tree UI, because trees only
            // exist in team mode.
            if (SingletonBase<BattleModel>.Ins.battleMode == BattleModeType.TEAM)
            {
                abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetUI("Radar/" + SingletonBase<BattleModel>.Ins.mapType + "/999")));
                abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetUI("EvilTreeUI")));
            }

            // Emote bundles emo1 through emo6, six in total.
            for (int i = 1; i <= 6; i++)
            {
                string url = AssetPathUtil.GetEmo("emo" + i);
                abList.Add(ResourceManager.GetAssetBundleName(url));
            }
            abList.Add(ResourceManager.GetAssetBundleName(AssetPathUtil.GetUI("BattleUI")));

            // The whole list is handed over at once; LoadMap runs only after the preload finishes.
            ResourceManager.Preload(abList, LoadMap);
        }
        else
        {
            LoadMap();
        }
    }

    /// <summary>
    /// Space survival uses its own background prefab and every other map type uses the shared one;
    /// both paths continue in OnMapLoaded.
    /// </summary>
    private void LoadMap()
    {
        if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            ResourceManager.GetResource(AssetPathUtil.GetModel("Bg/SpaceBg"), OnMapLoaded);
        }
        else
        {
            ResourceManager.GetResource(AssetPathUtil.GetModel("Bg/Background"), OnMapLoaded);
        }
    }

    /// <summary>
    /// Instantiates the loaded background, builds the scenery, and tells the stage's listeners that
    /// loading is complete.
    /// </summary>
    private void OnMapLoaded(object obj)
    {
        GameObject _mapPrefab = (GameObject)GameObject.Instantiate(obj as GameObject);
        PreInit();
        DispatchEvent(BaseEvent.COMPLETE);
    }

    /// <summary>
    /// Parent for scenery that never moves; created in InitMap and marked static.
    /// </summary>
    private Transform _staticLayer;
    /// <summary>
    /// InitMap must run first because the loops below parent pieces into _staticLayer. The food
    /// pool is warmed with 10 items. The per-map-type enter counter rises on each of the first
    /// entries; once the stored value reaches 3 it stops changing and new tags are hidden. For
    /// example, a stored 2 becomes 3 and tags still show; the next entry reads 3 and hides them.
    /// </summary>
    protected void PreInit()
    {
        InitMap();
        PoolManager.PreInitFood(10);

        List<MapConfig> nodeList = MapConfig.NodeList;
        _actorList = new List<BaseActor>();
        BattleDef _battleDef = GameConfig.GetBattleDef(SingletonBase<BattleModel>.Ins.mapID);
        bool hideNewTag = false;
        int enterNum = PlayerPrefs.GetInt(PersistentUtil.MAP_ENTER_KEY + "_" + _battleDef.mapType, 0);
        if (enterNum >= 3)
        {
            hideNewTag = true;
        }
        else
        {
            enterNum++;
            PlayerPrefs.SetInt(PersistentUtil.MAP_ENTER_KEY + "_" + _battleDef.mapType, enterNum);
        }
        foreach (MapConfig item in nodeList)
        {
            // Map nodes of type 101 or 0 produce no scenery.
            if (item.type == 101 || item.type == 0)
            {
                continue;
            }
            // Each node becomes a SceneEffect drawn in the land's layer order, rotated only around
            // z, placed at z 0 and scaled uniformly.
            SceneEffect _bg = new SceneEffect();
            int _layerOrder = LayerConfig.GetLandLayerOrder(item.landID);
            _bg.LoadModel(AssetPathUtil.GetModel("Static/" + SingletonBase<BattleModel>.Ins.mapType + "/" + item.landID), 0, _layerOrder);
            _posHelp.Set(0, 0, item.angle);
            _bg.transform.localEulerAngles = _posHelp;
            _posHelp.Set(item.px, item.py, 0);
            _bg.transform.localPosition = _posHelp;
            _posHelp.Set(item.scale, item.scale, item.scale);
            _bg.transform.localScale = _posHelp;
            _bg.canMove = false;
            string landID = item.landID.ToString();
            // There are three placements. Lands in breathidList are ticked through _actorList with
            // a breathing effect on the actor layer. Lands in effLandIDList go on the actor layer
            // but are not ticked. All others are marked static under _staticLayer.
            if (_battleDef.breathidList.Contains(landID))
            {
                _actorList.Add(_bg);
                _bg.OpenBreathEffect(0.9f, 2.4f);
                _bg.transform.SetParent(LayerManager.actorLayer, false);
            }
            else if (_battleDef.effLandIDList.Contains(landID))
            {

                _bg.transform.SetParent(LayerManager.actorLayer, false);
            }
            else
            {
                _bg.SetIsStatic(true);
                _bg.transform.SetParent(_staticLayer, false);
            }
            if (hideNewTag)
            {
                _bg.HideNewTag();
            }
        }
        // Area pieces always go to the static layer and take separate x and y scales; z is read
        // back after LoadModel, so each piece keeps its model's own depth.
        List<MapAreaConfig> areaList = MapConfig.AreaList;
        foreach (MapAreaConfig item in areaList)
        {
            SceneEffect _bg = new SceneEffect();
            int _layerOrder = LayerConfig.GetLandLayerOrder(item.landID);
            _bg.LoadModel(AssetPathUtil.GetModel("Static/" + SingletonBase<BattleModel>.Ins.mapType + "/" + item.landID), 0, _layerOrder);
            _bg.transform.SetParent(_staticLayer, false);
            _posHelp.Set(0, 0, item.angle);
            _bg.transform.localEulerAngles = _posHelp;
            _posHelp.Set(item.px, item.py, _bg.transform.localPosition.z);
            _bg.transform.localPosition = _posHelp;
            _posHelp.Set(item.scaleX, item.scaleY, 1);
            _bg.transform.localScale = _posHelp;
            _bg.SetIsStatic(true);
            _bg.canMove = false;
        }
    }

    /// <summary>
    /// The play bound is centred on the map and sized MapWidth*100 by MapHeight*100. The four edge
    /// strips are 10 units thick, centred 5 units outside the map, and 30 units longer than the
    /// side they cover, so the corners overlap. With MapHeight 60, the left strip is centred at y
    /// 30 and is 90 tall, reaching 15 past the top and bottom.
    /// </summary>
    protected virtual void InitMap()
    {
        _staticLayer = new GameObject().transform;
        _staticLayer.gameObject.isStatic = true;
        Transform _bgTrans = GameObject.Find("BgCanvas").transform;
        _bgTrans.gameObject.isStatic = true;
        RectTransform _boundTrans = _bgTrans.FindChild("Bound") as RectTransform;
        _boundTrans.gameObject.isStatic = true;
        _boundTrans.anchoredPosition = new Vector2(BattleUtil.MapWidth / 2f, BattleUtil.MapHeight / 2f);
        _boundTrans.sizeDelta = new Vector2(BattleUtil.MapWidth * 100, BattleUtil.MapHeight * 100);

        RectTransform _boundLeft = _bgTrans.FindChild("BgLeft") as RectTransform;
        _boundLeft.gameObject.isStatic = true;
        _boundLeft.anchoredPosition = new Vector2(-5, BattleUtil.MapHeight / 2f);
        _boundLeft.sizeDelta = new Vector2(10, BattleUtil.MapHeight + 30);
        RectTransform _boundRight = _bgTrans.FindChild("BgRight") as RectTransform;
        _boundRight.gameObject.isStatic = true;
        _boundRight.anchoredPosition = new Vector2(BattleUtil.MapWidth + 5, BattleUtil.MapHeight / 2f);
        _boundRight.sizeDelta = new Vector2(10, BattleUtil.MapHeight + 30);
        RectTransform _boundTop = _bgTrans.FindChild("BgTop") as RectTransform;
        _boundTop.gameObject.isStatic = true;
        _boundTop.anchoredPosition = new Vector2(BattleUtil.MapWidth / 2f, BattleUtil.MapHeight + 5);
        _boundTop.sizeDelta = new Vector2(BattleUtil.MapWidth + 30, 10);
        RectTransform _boundBottom = _bgTrans.FindChild("BgBottom") as RectTransform;
        _boundBottom.gameObject.isStatic = true;
        _boundBottom.anchoredPosition = new Vector2(BattleUtil.MapWidth / 2f, -5);
        _boundBottom.sizeDelta = new Vector2(BattleUtil.MapWidth + 30, 10);

        // On space-survival maps the four edge images are swapped to one border sprite from that
        // map's battle atlas, which Preload added for this map type.
        if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            Image spriteBoundLeft = _boundLeft.GetComponent<Image>();
            spriteBoundLeft.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL + SingletonBase<BattleModel>.Ins.mapType, AssetPathUtil.GetModel("Bg/bianjie_taikong"));

            Image spriteBoundRight = _boundRight.GetComponent<Image>();
            spriteBoundRight.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL + SingletonBase<BattleModel>.Ins.mapType, AssetPathUtil.GetModel("Bg/bianjie_taikong"));

            Image spriteBoundTop = _boundTop.GetComponent<Image>();
            spriteBoundTop.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL + SingletonBase<BattleModel>.Ins.mapType, AssetPathUtil.GetModel("Bg/bianjie_taikong"));

            Image spriteBoundBottom = _boundBottom.GetComponent<Image>();
            spriteBoundBottom.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL + SingletonBase<BattleModel>.Ins.mapType, AssetPathUtil.GetModel("Bg/bianjie_taikong"));
        }
    }

    /// <summary>
    /// Brings the emote system online, starts the battle music and refreshes the follow list when
    /// the stage is shown.
    /// </summary>
    public override void Show()
    {
        base.Show();
        BattleUI.EmoManager.Online();
        SingletonBase<AudioSourceManager>.Instance.PlayMusic(1002);
        SingletonInstance<FriendsManager>.Instance.UpdateFollows();
    }

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// The reply handler is registered before Send, so it is in place when the login result
    /// arrives.
    /// </summary>
    private void Login()
    {
        MsgLogin msg = new MsgLogin();
        msg.name = LoginManager.Name;
        msg.key = LoginManager.roomServerKey;
        msg.IsUdp = false;
        Debug.Log("login room server... ");
        SocketManager.AddCmdListener<MsgLoginResult>(MsgTypeCmd.Login, OnRoomServerLoginSuccess);
        SocketManager.Send<MsgLogin>(MsgTypeCmd.Login, msg);
    }

    /// <summary>
    /// The handler removes itself first, so it runs once per login. It stores the team id, the
    /// start time and the team notice cooldown, and records an analytics key of the form
    /// mapID_battleMode.
    /// </summary>
    protected virtual void OnRoomServerLoginSuccess(object obj)
    {
        SocketManager.RemoveCmdListener(MsgTypeCmd.Login, OnRoomServerLoginSuccess);
        MsgLoginResult msg = obj as MsgLoginResult;
        SingletonBase<BattleModel>.Ins.MyTeamID = msg.TeamId;
        SingletonBase<BattleModel>.Ins.startTime = Time.time;
        SingletonBase<BattleModel>.Ins.teamNoticCD = msg.TeamNoticeCD;
        SingletonBase<GameAnalysisMgr>.Ins.AddAnalysis(SingletonBase<BattleModel>.Ins.mapID + "_" + SingletonBase<BattleModel>.Ins.battleMode);
        Debug.Log("OnRoomServerLoginSuccess... id:" + msg.id + " name:" + msg.name + " left time:" + msg.time);

        // msg.others includes the local player: the entry whose id matches msg.id becomes MyInfo
        // and the rest are added as other players.
        foreach (MsgPlayer info in msg.others)
        {
            if (info.id == msg.id)
            {
                SingletonBase<BattleModel>.Instance.MyInfo = info;
            }
            else
            {
                SingletonBase<BattleModel>.Instance.AddPlayer(info);
            }
        }
        // Each player ball becomes a PetInfo built from the ball's own data plus its owner's
        // player record; a ball with no known owner is logged and skipped.
        int max = msg.playerballs.Count;
        for (int i = 0; i < max; i++)
        {
            MsgPlayerBall info = msg.playerballs[i];
            MsgPlayer player = SingletonBase<BattleModel>.Instance.GetPlayerInfoByBallID(info.id);
            if (player == null)
            {
                Debug.LogError("can not finde player info pet id:" + info.id + " playerid:" + info.own);
                continue;
            }

            PetInfo _petinfo = new PetInfo();
            _petinfo.id = info.id;
            // The animal id is raised to at least 1, so an owner reporting 0 gets animal 1.
            _petinfo.animalid = System.Math.Max((uint)1, player.animalid);
            _petinfo.teamDefID = player.TeamName;
            _petinfo.size = info.animalsize;
            _petinfo.sex = player.sex;
            // A null skin list clears the PetInfo's own list; otherwise the PetInfo takes the
            // player's list object.
            if (player.skins == null)
            {
                _petinfo.skins.Clear();
            }
            else
            {
                _petinfo.skins = player.skins;
            }
            _petinfo.equipID = player.Equid;
            _petinfo.equipLevel = player.Equlev;
            _petinfo.name = player.name;
            _petinfo.bornPos = BattleUtil.ToClientPos(info.x, info.y, _petinfo.bornPos);

            // A ball that already has a pet is skipped after its info is built, so a repeated id
            // creates no second pet.
            if (PetManager.HasPet(_petinfo.id))
            {
                continue;
            }
            Pet _pet;
            // The local player's ball becomes the hero: the camera follows it, the radar and
            // animal UI are set, and it gets 5 seconds of protection.
            if (info.own == SingletonBase<BattleModel>.Instance.myID)
            {
                _pet = PetManager.CreateHero(_petinfo);
                _camera.SetfollowTarget(PetManager.hero.transform);
                _battleUI.UpdateMyPosInRadar(PetManager.hero.Position);
                _battleUI.ChangeAnimal(_petinfo.animalid);
                PetManager.hero.OpenProtectedEffect(5.0f);
            }
            else
            {
                _pet = PetManager.CreatePet(_petinfo);
            }
            // CheckCharVisible compares the pet's current area with the new one, so it must run
            // before ChangeArea replaces that area.
            CheckCharVisible(_pet, info.areaType);
            _pet.ChangeArea(info.areaType, info.areaId);
            _pet.UpdateBuffList(info.Bufs);
        }

        max = msg.balls.Count;
        for (int i = 0; i < max; i++)
        {
            MsgBall data = msg.balls[i];
            FoodDef _def = FoodConfig.GetDef(data.type);
            // Types 101 to 199 are treated as skill effects whether or not FoodConfig has a def.
            // The listed types get alpha 5 and the rest alpha 20, and ids already in _effDic are
            // skipped.
            if (data.type > 100 && data.type < 200)
            {
                SceneEffect effect;
                if (_effDic.TryGetValue(data.id, out effect))
                {
                    continue;
                }
                float alpha = 0;
                if (data.type == 101 || data.type == 104 || data.type == 107 || data.type == 108)
                {
                    alpha = 5;
                }
                else
                {
                    alpha = 20;
                }
                effect = PoolManager.GetEffect(AssetPathUtil.GetModel("Skill/" + data.type), alpha, LayerConfig.GetFoodLayerOrder(data.type));
                effect.canMove = true;
                _effDic.Add(data.id, effect);
                _actorList.Add(effect);
                AddToLayer(effect, LayerManager.actorLayer,data.x,data.y);
            }
            else if (_def != null)
            {
                // In team mode, foods whose def has hasExp become pooled trees on the actor layer
                // with their current exp; every other food with a def becomes pooled food.
                if (_def.hasExp && SingletonBase<BattleModel>.Ins.battleMode == BattleModeType.TEAM)
                {
                    EvilTree _tree = PoolManager.PopTree(_def.id);
                    AddToLayer(_tree, LayerManager.actorLayer,data.x,data.y);
                    _tree.UpdateExp(data.exp);
                    _treeDic.Add(data.id, _tree);
                }
                else
                {
                    Food _food;
                    // A food id already present is logged and skipped, and a null from the pool is
                    // skipped too. Food is added with a null layer, so it keeps the parent it came
                    // out of the pool with.
                    bool retvalue = _foodDic.TryGetValue(data.id, out _food);
                    if (retvalue)
                    {
                        Debuger.LogError("food id:" + data.id + "already exist");
                        continue;
                    }
                    _food = PoolManager.PopFood(data.type);
                    if (_food == null)
                    {
                        continue;
                    }
                    _food.SetSkin(data.skid);
                    _food.ID = data.id;
                    _foodDic.Add(_food.ID, _food);
                    _foodList.Add(_food);
                    AddToLayer(_food, null, data.x, data.y);
                    // Food of def type 23 is a BigMushroom and takes the server HP.
                    if (_def.type == 23)
                    {
                        (_food as BigMushroom).UpdateHP(data.hp);
                    }

                }

            }
        }

        // Adopts the server's frame number; Update then counts on from it.
        _curFrame = msg.frame;
     
        // On mixed and space-survival maps, a login whose IsFirstCross is false hides the hero and
        // the battle UI and opens the animal selection panel. Otherwise the tips for the current
        // animal are shown, if its level def exists.
        if ((SingletonBase<BattleModel>.Ins.mapType == MapType.MIX || SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL) && !msg.IsFirstCross)
        {
            PetManager.hero.Hide();
            _battleUI.Hide();
            ModuleManager.Show(ModuleType.MIX_ANIMAL_SELECT_PANEL);
        }
        else 
        {
            var curlvDef = LevelConfig.GetDef(SingletonBase<BattleModel>.Instance.MyInfo.animalid);
            if (curlvDef != null)
            {
                _battleUI.ShowPop(curlvDef.tips);
                _battleUI.EvoTips.Show(curlvDef);
            }
        }
        if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
        {
            _battleUI.ShowTime(msg.leftTime);
        }
        // This is the second COMPLETE dispatch; it happens after login, and _battleIsOver is
        // cleared here. The already-played key is written only if it is missing.
        DispatchEvent(BaseEvent.COMPLETE);
        _battleIsOver = false;
        if (!PlayerPrefs.HasKey(LoginPanel.ALREADY_PLAYED))
        {
            PlayerPrefs.SetInt(LoginPanel.ALREADY_PLAYED, 1);
        }
    }

    /// <summary>
    /// Every handler registered here is removed in RemoveListener; both methods are virtual, so a
    /// subclass that adds handlers must override both.
    /// </summary>
    protected virtual void AddListener()
    {
        SocketManager.AddCmdListener<MsgAddPlayer>(MsgTypeCmd.AddPlayer, OnAddPlayer);
        SocketManager.AddCmdListener<MsgRemovePlayer>(MsgTypeCmd.RemovePlayer, OnRemovePlayer);
        SocketManager.AddCmdListener<MsgRefreshPlayer>(MsgTypeCmd.RefreshPlayer, OnRefreshPlayer);
        SocketManager.AddCmdListener<MsgScene>(MsgTypeCmd.Scene, OnSceneObjUpdate);
        SocketManager.AddCmdListener<MsgAsyncPlayerAnimal>(MsgTypeCmd.AsyncPlayerAnimal, OnSyncPetModel);
        SocketManager.AddCmdListener<UpdatePlayerAreaMsg>(MsgTypeCmd.UpdatePlayerArea, OnUpdatePlayerArea);
        SocketManager.AddCmdListener<MsgDeath>(MsgTypeCmd.Death, OnPetDeath);
        SocketManager.AddCmdListener<MsgS2CRelife>(MsgTypeCmd.ReLife, OnPetRelife);
        SocketManager.AddCmdListener<RetMsgCastSkill>(MsgTypeCmd.CastSkill, OnCastSkill);
        SocketManager.AddCmdListener<MsgBufEffectNty>(MsgTypeCmd.BufEffect, OnBuffEffect);
        SocketManager.AddCmdListener<MsgSkillCDNty>(MsgTypeCmd.SkillCDNty, OnSkillCDNty);
        SocketManager.AddCmdListener<MsgSkillAirNty>(MsgTypeCmd.SkillAirNty, OnSkillAirNty);
        SocketManager.AddCmdListener<MsgSkillHitNty>(MsgTypeCmd.SkillHitNty, OnSkillHitNty);
        SocketManager.AddCmdListener<MessageNotifyExpUpSelectAnimal>(MsgTypeCmd.NotifyExpUpSelectAnimal, OnNotifySelectAnimal);
        SocketManager.AddCmdListener<MessageNotifyRefreshTree>(MsgTypeCmd.NotifyRefreshTree, OnNotifyRefreshTree);

        SocketManager.AddCmdListener<MessageLiveGameOver>(MsgTypeCmd.LiveGameOver, OnSurvivalBattleOver);
        SocketManager.AddCmdListener<MsgEndRoom>(MsgTypeCmd.EndRoom, OnEndRoom);

        SocketManager.AddCmdListener<RetErrorMsgCmd>(MsgTypeCmd.ErrorMsg, onErrorMsg);

        TeamSocketManager.AddCmdListener<RetErrorCmd>(TeamCmd.ErrorCmd, onInviteInTeamError);
        TeamSocketManager.AddCmdListener<RetTeamInviteList>(TeamCmd.InviteList, onInviteInTeamSucess);
        TeamSocketManager.AddCmdListener<RetTeamInvite>(TeamCmd.TeamInvite, onShowInviteInTeamAlert);
    }



    /// <summary>
    /// Also removes the login handler, which covers a login reply that never arrived before the
    /// stage was hidden.
    /// </summary>
    protected virtual void RemoveListener()
    {
        SocketManager.RemoveCmdListener(MsgTypeCmd.Login, OnRoomServerLoginSuccess);
        SocketManager.RemoveCmdListener(MsgTypeCmd.AddPlayer, OnAddPlayer);
        SocketManager.RemoveCmdListener(MsgTypeCmd.RemovePlayer, OnRemovePlayer);
        SocketManager.RemoveCmdListener(MsgTypeCmd.RefreshPlayer, OnRefreshPlayer);
        SocketManager.RemoveCmdListener(MsgTypeCmd.Scene, OnSceneObjUpdate);
        SocketManager.RemoveCmdListener(MsgTypeCmd.AsyncPlayerAnimal, OnSyncPetModel);
        SocketManager.RemoveCmdListener(MsgTypeCmd.UpdatePlayerArea, OnUpdatePlayerArea);
        SocketManager.RemoveCmdListener(MsgTypeCmd.Death, OnPetDeath);
        SocketManager.RemoveCmdListener(MsgTypeCmd.ReLife, OnPetRelife);
        SocketManager.RemoveCmdListener(MsgTypeCmd.CastSkill, OnCastSkill);
        SocketManager.RemoveCmdListener(MsgTypeCmd.BufEffect, OnBuffEffect);
        SocketManager.RemoveCmdListener(MsgTypeCmd.SkillCDNty, OnSkillCDNty);
        SocketManager.RemoveCmdListener(MsgTypeCmd.SkillAirNty, OnSkillAirNty);
        SocketManager.RemoveCmdListener(MsgTypeCmd.SkillHitNty, OnSkillHitNty);
        SocketManager.RemoveCmdListener(MsgTypeCmd.NotifyExpUpSelectAnimal, OnNotifySelectAnimal);
        SocketManager.RemoveCmdListener(MsgTypeCmd.NotifyRefreshTree, OnNotifyRefreshTree);
        SocketManager.RemoveCmdListener(MsgTypeCmd.LiveGameOver, OnSurvivalBattleOver);
        SocketManager.RemoveCmdListener(MsgTypeCmd.EndRoom, OnEndRoom);
        SocketManager.RemoveCmdListener(MsgTypeCmd.ErrorMsg, onErrorMsg);

        TeamSocketManager.RemoveCmdListener(TeamCmd.TeamInvite, onShowInviteInTeamAlert);
        TeamSocketManager.RemoveCmdListener(TeamCmd.InviteList, onInviteInTeamSucess);
        TeamSocketManager.RemoveCmdListener(TeamCmd.ErrorCmd, onInviteInTeamError);

    }

    /// <summary>
    /// Only return code 28 shows a popup here; other team error codes are ignored.
    /// </summary>
    private readonly int ErrorCodeTeamFull = 28;
    private void onInviteInTeamError(object obj)
    {
        RetErrorCmd ret = obj as RetErrorCmd;
        if (ret.RetCode == ErrorCodeTeamFull)
        {
            PopManager.ShowSimpleItem("队伍已满");
        }
    }

    /// <summary>
    /// A successful invite list removes its own handler, flags that the battle is being left for a
    /// team invite, and switches to the UI stage.
    /// </summary>
    private void onInviteInTeamSucess(object obj)
    {
        TeamSocketManager.RemoveCmdListener(TeamCmd.InviteList, onInviteInTeamSucess);
        LoginManager.isLeaveBattleByTeamInvite = true;
        StageManager.Show(EnumStageType.UI);
    }


    /// <summary>
    /// Only return code 22 shows a popup; other room error codes are ignored.
    /// </summary>
    private void onErrorMsg(object obj)
    {
        RetErrorMsgCmd msg = obj as RetErrorMsgCmd;
        if (msg.RetCode == 22)
        {
            PopManager.ShowSimpleItem("小浆果不足，无法发言！");
        }
    }

    #region 战斗事件

    /// <summary>
    /// Only stores the player record; the pet is created later, when the player's ball appears in a
    /// scene update.
    /// </summary>
    private void OnAddPlayer(object obj)
    {
        MsgAddPlayer msg = obj as MsgAddPlayer;
        SingletonBase<BattleModel>.Instance.AddPlayer(msg.player);
    }

    /// <summary>
    /// The player record is read before RemovePlayer deletes it, because its ballId is needed to
    /// remove the pet; an unknown id just drops out after the removal call.
    /// </summary>
    private void OnRemovePlayer(object obj)
    {
        MsgRemovePlayer msg = (obj as MsgRemovePlayer);
        MsgPlayer player = SingletonBase<BattleModel>.Instance.GetPlayerInfoByID(msg.id);
        SingletonBase<BattleModel>.Instance.RemovePlayer(msg.id);
        if (player == null)
        {
            return;
        }
        PetManager.RemovePet(player.ballId);
        _battleUI.RemoveTeamMember(msg.id);
        Debuger.Log("player remove... id:" + msg.id);
    }

    /// <summary>
    /// Only the local player's record is replaced; refreshes for other players are ignored.
    /// </summary>
    private void OnRefreshPlayer(object obj)
    {
        MsgRefreshPlayer msg = obj as MsgRefreshPlayer;
        if (msg.player.id == SingletonBase<BattleModel>.Instance.myID)
        {
            SingletonBase<BattleModel>.Instance.MyInfo = msg.player;
        }

    }

    /// <summary>
    /// Sections run in a fixed order: addPlayers, adds, moves, hits, waters, feedExps, eats,
    /// removePlayers, removes. Because adds run first, an object added and moved in the same
    /// message is placed and then moved. Because eats drop food from _foodDic, a later remove entry
    /// for the same id falls through to the effect and tree tables.
    /// </summary>
    private void OnSceneObjUpdate(object obj)
    {
        MsgScene msg = obj as MsgScene;
        int max = msg.addPlayers.Count;
        for (int i = 0; i < max; i++)
        {
            MsgPlayerBall data = msg.addPlayers[i];
            // The local player's ball is skipped here; the hero is created at login and on relife.
            if (data.own == SingletonBase<BattleModel>.Instance.myID)
            {
                continue;
            }
            MsgPlayer player = SingletonBase<BattleModel>.Instance.GetPlayerInfoByBallID(data.id);
            if (player == null)
            {
                continue;
            }

            // The ball's level is written into the player's animalid, so later lookups see the
            // current animal.
            player.animalid = data.level;
            Pet pet = PetManager.GetPet(player.ballId);
            // A known pet is shown again with the new ball data; otherwise a new PetInfo is built
            // from the ball and its owner, as at login.
            if (pet != null)
            {
                pet.Show(data);
            }
            else
            {
                PetInfo info = new PetInfo();
                info.id = data.id;
                info.animalid = data.level;
                info.teamDefID = player.TeamName;
                info.name = player.name;
                info.size = data.animalsize;
                info.sex = player.sex;
                if (player.skins == null)
                {
                    info.skins.Clear();
                }
                else
                {
                    info.skins = player.skins;
                }
                info.equipID = player.Equid;
                info.equipLevel = player.Equlev;
                info.bornPos = BattleUtil.ToClientPos(data.x, data.y, info.bornPos);

                pet = PetManager.CreatePet(info);
            }
            CheckCharVisible(pet, data.areaType);
            pet.ChangeArea(data.areaType, data.areaId);
            pet.UpdateBuffList(data.Bufs);
        }
        max = msg.adds.Count;
        for (int i = 0; i < max; i++)
        {
            FoodDef _def = FoodConfig.GetDef(msg.adds[i].type);
            // Skill effects added here get alpha 5 for types 101, 104, 106, 107 and 108 and alpha
            // 20 otherwise, and are then given sorting order 9999.
            if (msg.adds[i].type > 100 && msg.adds[i].type < 200)
            {
                SceneEffect effect;
                bool retvalue = _effDic.TryGetValue(msg.adds[i].id, out effect);
                if (retvalue)
                {
                    continue;
                }
                float alpha = 0;
                if (msg.adds[i].type == 101 || msg.adds[i].type == 104 || msg.adds[i].type == 106 || msg.adds[i].type == 107 || msg.adds[i].type == 108)
                {
                    alpha = 5;
                }
                else
                {
                    alpha = 20;
                }
                effect = PoolManager.GetEffect(AssetPathUtil.GetModel("Skill/" + msg.adds[i].type), alpha, LayerConfig.GetFoodLayerOrder(msg.adds[i].type));
                effect.canMove = true;
                _effDic.Add(msg.adds[i].id, effect);
                _actorList.Add(effect);
                AddToLayer(effect, LayerManager.actorLayer, msg.adds[i].x, msg.adds[i].y);

                effect.SetSortingOrder(9999);
            }
            else if (_def != null)
            {
                // Trees already in _treeDic are skipped, so a repeated add does not hit a
                // duplicate-key exception.
                if (_def.hasExp && SingletonBase<BattleModel>.Ins.battleMode == BattleModeType.TEAM)
                {
                    if (_treeDic.ContainsKey(msg.adds[i].id))
                    {
                        continue;
                    }
                    EvilTree _tree = PoolManager.PopTree(_def.id);
                    AddToLayer(_tree, LayerManager.actorLayer, msg.adds[i].x, msg.adds[i].y);
                    _tree.UpdateExp(msg.adds[i].exp);
                    _treeDic.Add(msg.adds[i].id, _tree);
                }
                else if (_def.type > 10)
                {
                    Food _food;
                    bool retvalue = _foodDic.TryGetValue(msg.adds[i].id, out _food);
                    if (retvalue)
                    {
                        continue;
                    }
                    _food = PoolManager.PopFood(msg.adds[i].type);
                    if (_food == null)
                    {
                        continue;
                    }
                    _food.SetSkin(msg.adds[i].skid);
                    _food.ID = msg.adds[i].id;
                    _foodDic.Add(_food.ID, _food);
                    _foodList.Add(_food);
                    AddToLayer(_food, null, msg.adds[i].x, msg.adds[i].y);
                    _food.OpenBreathEffect(1.2f, 1.2f);
                    if (_def.type == 23)
                    {
                        (_food as BigMushroom).UpdateHP(msg.adds[i].hp);
                    }
                }
            }
        }
        // ballType 1 moves a pet and 101 to 199 moves a skill effect; anything else is looked up
        // as food. Unknown ids are ignored.
        max = msg.moves.Count;
        for (int i = 0; i < max; i++)
        {
            BallMove data = msg.moves[i];
            if (data.ballType == 1)
            {
                Pet pet = PetManager.GetPet(data.id);
                if (pet != null)
                {
                    MoveActor(pet, data);
                }
            }
            else
            if (data.ballType > 100 && data.ballType < 200)
            {
                SceneEffect effect;
                if (_effDic.TryGetValue(data.id, out effect))
                {
                    MoveActor(effect, data);
                }
            }
            else
            {
                Food food;
                if (_foodDic.TryGetValue(data.id, out food))
                {
                    MoveActor(food, data);
                }
            }
        }
        // The target is looked up as a pet first and then as food; a hit on neither is skipped.
        max = msg.hits.Count;
        for (int i = 0; i < max; i++)
        {
            HitMsg data = msg.hits[i];
            Pet _target = PetManager.GetPet(data.target);
            Food _targetFood = null;
            if (_target == null)
            {
                if (!_foodDic.TryGetValue(data.target, out _targetFood))
                {
                    continue;
                }
            }
            if (_target != null)
            {
                // The second argument is true only when the hit has a nonzero source other than
                // the target, so self-inflicted or sourceless HP changes pass false; the same test
                // decides the "bitten" warning for the local ball.
                _target.UpdateHP(data.curHp, (data.source != 0 && data.target != data.source));
                if (SingletonBase<BattleModel>.Instance.IsMyBall(data.target) && data.target != data.source && data.source != 0)
                {
                    _battleUI.ShowWarning("你被咬了！");
                }
            }
            else if (_targetFood != null)
            {
                // Among food, only BigMushroom shows HP changes.
                if (_targetFood is BigMushroom)
                {
                    (_targetFood as BigMushroom).UpdateHP(data.curHp);
                }
            }
        }
        max = msg.waters.Count;
        for (int i = 0; i < max; i++)
        {
            Pet _target = PetManager.GetPet(msg.waters[i].ballid);
            if (_target != null)
            {
                _target.UpdateWater(msg.waters[i].curwater);
            }
        }
        // Exp updates are keyed by the source id and applied to the matching tree, if any.
        max = msg.feedExps.Count;
        for (int i = 0; i < max; i++)
        {
            Debug.Log("exp update id:" + msg.feedExps[i].target + " source:" + msg.feedExps[i].source + " exp:" + msg.feedExps[i].curExp);
            EvilTree _source;
            if (_treeDic.TryGetValue(msg.feedExps[i].source, out _source))
            {
                _source.UpdateExp(msg.feedExps[i].curExp);
            }
        }
        // Eaten food leaves _foodDic at once. If the eater is unknown, the food is cached and
        // leaves _foodList; otherwise it flies toward the eater and stays in _foodList until
        // Update sees it cached or disposed.
        max = msg.eats.Count;
        for (int i = 0; i < max; i++)
        {
            Food _target;
            uint _killID = msg.eats[i].source;
            Pet _source = PetManager.GetPet(_killID);
            if (!_foodDic.TryGetValue(msg.eats[i].target, out _target))
            {
                continue;
            }
            _foodDic.Remove(msg.eats[i].target);

            if (_source == null)
            {
                _target.Cache();
                _foodList.Remove(_target);
                continue;
            }
            _target.MoveTo(_source);
        }
        // The local player's ball is never killed from this list; other known pets play their
        // death.
        max = msg.removePlayers.Count;
        for (int i = 0; i < max; i++)
        {
            if (msg.removePlayers[i] == SingletonBase<BattleModel>.Instance.MyInfo.ballId)
            {
                continue;
            }
            Pet pet = PetManager.GetPet(msg.removePlayers[i]);
            if (pet != null)
            {
                pet.Dead();
            }
        }
        // Each id is tried as food, then skill effect, then tree. Food and effects go back to
        // their caches; trees are only hidden and removed from the table.
        max = msg.removes.Count;
        for (int i = 0; i < max; i++)
        {
            Food food;
            if (_foodDic.TryGetValue(msg.removes[i], out food))
            {
                food.Cache();
                _foodList.Remove(food);
                _foodDic.Remove(msg.removes[i]);
            }
            else
            {
                SceneEffect effect;
                if (_effDic.TryGetValue(msg.removes[i], out effect))
                {
                    effect.Cache();
                    _actorList.Remove(effect);
                    _effDic.Remove(msg.removes[i]);
                }
                else
                {
                    EvilTree _tree;
                    if (_treeDic.TryGetValue(msg.removes[i], out _tree))
                    {
                        _treeDic.Remove(msg.removes[i]);
                        _tree.Hide();
                    }
                }
            }

        }
    }

    /// <summary>
    /// The position goes through ToClientPos, while the target point nx, ny is divided by 100, and
    /// velocity is target minus position. For example, nx 1500 and ny 800 with a client position of
    /// (12, 7) give a velocity of (3, 1). Zero for both nx and ny means stop.
    /// </summary>
    private void MoveActor(BaseActor actor, BallMove moveData)
    {
        _posHelp = BattleUtil.ToClientPos(moveData.x, moveData.y, _posHelp);
        actor.SetNetMovePos(_posHelp, moveData.angle);
        if (moveData.nx == 0 && moveData.ny == 0)
        {
            _velHelp.Set(0, 0);
            actor.SetNetSpeed(_velHelp);
        }
        else
        {
            _velHelp.Set(moveData.nx / 100.0f - _posHelp.x, moveData.ny / 100.0f - _posHelp.y);
            actor.SetNetSpeed(_velHelp);
        }

        //update me to radar
        if (SingletonBase<BattleModel>.Instance.IsMyBall(moveData.id))
        {
            _battleUI.UpdateMyPosInRadar(actor.Position);
        }
    }

    /// <summary>
    /// changeModel is computed before animalid is overwritten, so it reflects whether the animal
    /// really changed.
    /// </summary>
    private void OnSyncPetModel(object obj)
    {
        MsgAsyncPlayerAnimal msg = obj as MsgAsyncPlayerAnimal;
        MsgPlayer _playerInfo = SingletonBase<BattleModel>.Instance.GetPlayerInfoByID(msg.id);
        if (_playerInfo == null)
        {
            return;
        }
        var changeModel = !(_playerInfo.animalid == msg.animalid);

        _playerInfo.animalid = msg.animalid;
        Pet _pet = PetManager.GetPet(SingletonBase<BattleModel>.Instance.GetBallID(msg.id));
        if (_pet != null)
        {
            var curlvDef = LevelConfig.GetDef(msg.animalid);
            // Tips show only for the local player, when the new level is higher than the pet's
            // current one or the model changed.
            if (curlvDef.level > _pet.levelDef.level || changeModel)
            {
                if (SingletonBase<BattleModel>.Instance.myID == msg.id)
                {
                    _battleUI.ShowPop(curlvDef.tips);
                    _battleUI.EvoTips.Show(curlvDef);
                }
            }
            // For the local player, flag 0 selects the feed button state. A different animal from
            // the pet's current one closes the selection panel, updates the UI, shows the top
            // reminder at the map's end level and tells each food the hero upgraded. On mixed maps
            // the same animal with the exp bar below full just closes the panel.
            if (msg.id == SingletonBase<BattleModel>.Instance.myID)
            {
                _battleUI.SwitchFeedBtn(msg.flag == 0);
                if (msg.animalid != _pet.Info.animalid)
                {
                    ModuleManager.Hide(ModuleType.MIX_ANIMAL_SELECT_PANEL);
                    _battleUI.ChangeAnimal(msg.animalid);
                    if (curlvDef.level == _endLevelDef.endLevel)
                    {
                        ModuleManager.Show(ModuleType.TOP_REMIND_PANEL);
                    }
                    for (int i = 0; i < _foodList.Count; i++)
                    {
                        _foodList[i].OnHeroUpgrade();
                    }
                }
                else if (SingletonBase<BattleModel>.Ins.mapType == MapType.MIX || SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
                {
                    if (BattleUI.ExpBar != null && BattleUI.ExpBar.Percent < 1.0f)
                    {
                        ModuleManager.Hide(ModuleType.MIX_ANIMAL_SELECT_PANEL);
                    }
                }
            }
            // Every known pet, local or not, swaps its model and scale; this runs after the
            // comparisons above, which read the pet's old info.
            _pet.ChangeModel(msg.animalid,true);
            _pet.UpdateBodyScale(msg.animalsize);
        }
    }

    /// <summary>
    /// Both CheckCharVisible and ChangeUIType compare the pet's current area with the new one, so
    /// both must run before ChangeArea.
    /// </summary>
    private void OnUpdatePlayerArea(object obj)
    {
        UpdatePlayerAreaMsg msg = obj as UpdatePlayerAreaMsg;
        Pet _pet = PetManager.GetPet(msg.id);
        if (_pet != null)
        {
            CheckCharVisible(_pet, msg.areaType);
            ChangeUIType(msg.id, _pet, msg.areaType);
            _pet.ChangeArea(msg.areaType, msg.areaId);
        }
    }

    /// <summary>
    /// Setting both Position and the network target keeps the actor from sliding in from an old
    /// position. The one-argument SetParent keeps world position, and a null layer leaves the
    /// parent unchanged.
    /// </summary>
    private void AddToLayer(BaseActor actor,Transform layer,float x,float y)
    {
        _posHelp = BattleUtil.ToClientPos(x,y,_posHelp);
        actor.Position = _posHelp;
        actor.SetNetMovePos(_posHelp, 0);
        if (layer != null)
        {
            actor.transform.SetParent(layer);
        }
    }

    /// <summary>
    /// The two river types count as one water area. Entering a hole from anywhere else leaves water
    /// and hides the pet, while hole to hole does nothing. Entering a river from outside both river
    /// types makes the pet visible, so River to River2 changes nothing. Any other area always calls
    /// OutWater.
    /// </summary>
    private void CheckCharVisible(Pet _pet, FloorType _targetArea)
    {
        switch (_targetArea)
        {
            case FloorType.FloorTypeHole:
                if (_pet.CurAreaType != FloorType.FloorTypeHole)
                {
                    _pet.OutWater(_targetArea);
                    _pet.Invisible();
                }
                break;
            case FloorType.FloorTypeRiver:
                if (_pet.CurAreaType != FloorType.FloorTypeRiver && _pet.CurAreaType != FloorType.FloorTypeRiver2)
                {
                    _pet.Visible();
                }
                break;
            case FloorType.FloorTypeRiver2:
                if (_pet.CurAreaType != FloorType.FloorTypeRiver2 && _pet.CurAreaType != FloorType.FloorTypeRiver)
                {
                    _pet.Visible();
                }
                break;
            default:
                _pet.OutWater(_targetArea);
                break;
        }
    }

    /// <summary>
    /// Acts only for the local player's ball. Unlike CheckCharVisible, moving from River to River2
    /// shows the dive UI again. Any non-river area cancels and hides diving, and buff 1 chooses the
    /// air bar over the water bar.
    /// </summary>
    private void ChangeUIType(UInt32 _BallID, Pet _pet, FloorType _targetType)
    {
        if (!SingletonBase<BattleModel>.Instance.MyInfo.ballId.Equals(_BallID))
        {
            return;
        }
        Debuger.Log(_pet.CurAreaType + "===>>>" + _targetType);
        switch (_targetType)
        {
            case FloorType.FloorTypeRiver:
                if (_pet.CurAreaType != FloorType.FloorTypeRiver)
                {
                    this.BattleUI.DiveManager.Show();
                }
                break;
            case FloorType.FloorTypeRiver2:
                if (_pet.CurAreaType != FloorType.FloorTypeRiver2)
                {
                    this.BattleUI.DiveManager.Show();
                }
                break;
            case FloorType.FloorTypeIsland:
            case FloorType.FloorTypeHole:
            default:
                {
                    this.BattleUI.DiveManager.Cancel();
                    this.BattleUI.DiveManager.Hide();
                    if (!_pet.HasBuff(1))
                    {
                        this.BattleUI.AirBar.Hide();
                        this.BattleUI.WaterBar.Show();
                    }
                    else
                    {
                        this.BattleUI.AirBar.Show();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// msg.Id and msg.killId are player ids, mapped to ball ids before pet lookups; the killer may
    /// be null if its pet is unknown.
    /// </summary>
    private void OnPetDeath(object obj)
    {
        MsgDeath msg = obj as MsgDeath;
        if (msg.Id == SingletonBase<BattleModel>.Instance.myID)
        {
            Debuger.Log("i am dead + " + Time.time);
            Pet killer = PetManager.GetPet(SingletonBase<BattleModel>.Instance.GetBallID(msg.killId));
            PetManager.hero.Dead(killer);
            BattleUI.DiveManager.Reset();
            ModuleManager.Hide(ModuleType.MIX_ANIMAL_SELECT_PANEL);
            // Space survival with lives left opens the survival death panel; any other case shows
            // the normal death UI. Space survival also updates the life counter, including when it
            // reaches 0.
            if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL && msg.LifeNum > 0)
            {
                ModuleManager.Show(ModuleType.SURVIVAL_DEATH_PANEL, msg);
            }
            else
            {
                _battleUI.ShowDeathUI(msg);
            }
            if (SingletonBase<BattleModel>.Ins.mapType == MapType.SPACE_SURVIVAL)
            {
                _battleUI.SetLife((int)msg.LifeNum);
            }
        }
        else
        {
            uint _serverBallID = SingletonBase<BattleModel>.Instance.GetBallID(msg.Id);
            Pet _pet = PetManager.GetPet(_serverBallID);
            if (_pet != null)
            {
                Debuger.Log(_serverBallID + " dead pos:"+_pet.Position+ " id:" + msg.Id + " Time:" + Time.time);
                Pet _killer = PetManager.GetPet(SingletonBase<BattleModel>.Instance.GetBallID(msg.killId));
                _pet.Dead(_killer);
                // When the local player is the killer, a popup shows the victim's name, plus its
                // level name if the def exists, wrapped in a colour tag.
                if (SingletonBase<BattleModel>.Instance.myID == msg.killId)
                {
                    string name = _pet.Info.name;
                    LevelDef curlvDef = LevelConfig.GetDef(_pet.Info.animalid);
                    if (curlvDef != null)
                    {
                        name = name + "(" + curlvDef.name + ")";
                    }
                    name = "你吃掉了 " + "<color='#fc3768'>" + name + "</color>";
                    _battleUI.ShowPop(name);
                }
            }
        }
    }

    /// <summary>
    /// Unknown players are ignored. For the local player the UI is shown, water, exp and HP are
    /// reset and announced with UPDATE, and every food is cached and both food tables cleared, so
    /// food comes back only through later adds.
    /// </summary>
    private void OnPetRelife(object obj)
    {
        MsgS2CRelife msg = obj as MsgS2CRelife;
        MsgPlayer _player = SingletonBase<BattleModel>.Instance.GetPlayerInfoByID(msg.SnapInfo.Id);
        if (_player == null)
        {
            return;
        }
        _player.animalid = msg.animalid; 
        if (msg.SnapInfo.Id == SingletonBase<BattleModel>.Instance.myID)
        {
            _battleUI.Show();
            SingletonBase<BattleModel>.Instance.MyInfo.water = msg.water;
            SingletonBase<BattleModel>.Instance.MyInfo.curexp = msg.initexp;
            SingletonBase<BattleModel>.Instance.MyInfo.curhp = msg.curhp;
            SingletonBase<BattleModel>.Instance.DispatchEvent(BaseEvent.UPDATE);
            int max = _foodList.Count;
            for (int i = 0; i < max; i++)
            {
                _foodList[i].Cache();
            }
            _foodDic.Clear();
            _foodList.Clear();
            LevelDef _levelDef = LevelConfig.GetDef(_player.animalid);
            if (_levelDef != null)
            {
                _battleUI.ChangeAnimal(_player.animalid);
            }
        }
        // A known pet revives with 5 seconds of protection, and the camera snaps at once if it is
        // the local ball. An unknown pet is created from the snapshot position and the player
        // record.
        Pet pet = PetManager.GetPet(_player.ballId);
        if (pet != null)
        {
            pet.Relife(msg);
            pet.OpenProtectedEffect(5.0f);
            if (SingletonBase<BattleModel>.Instance.IsMyBall(_player.ballId))
            {
                _camera.UpdateImmediately();
            }
        }
        else
        {
            PetInfo info = new PetInfo();
            info.id = msg.ballId;
            info.animalid = msg.animalid;
            info.name = _player.name;
            info.teamDefID = _player.TeamName;
            info.sex = _player.sex;
            info.skins = _player.skins;
            info.equipID = _player.Equid;
            info.equipLevel = _player.Equlev;
            info.bornPos.Set(msg.SnapInfo.Snapx, msg.SnapInfo.Snapy, 0);
            pet = PetManager.CreatePet(info);
            pet.OpenProtectedEffect(5.0f);
        }
    }

    /// <summary>
    /// A positive Ret means failure: 1 shows the terrain popup, and other codes return silently
    /// without touching any pet.
    /// </summary>
    private void OnCastSkill(object obj)
    {
        RetMsgCastSkill msg = obj as RetMsgCastSkill;
        if (msg.Ret > 0)
        {
            if (msg.Ret == 1)
            {
                PopManager.ShowSimpleItem("在当前地形无法使用技能！");
            }
            return;
        }
        uint _serverBallID = SingletonBase<BattleModel>.Instance.GetBallID(msg.Uid);
        Pet _caster = PetManager.GetPet(_serverBallID);

        if (_caster != null)
        {
            _caster.ReleaseSkill(msg);
            // Only the local caster sees the skill description popup, kept up for 3.5 seconds.
            if (msg.Uid == SingletonBase<BattleModel>.Instance.myID)
            {
                SkillDef skillDef = SkillConfig.GetDef(msg.SkillID);
                if (skillDef != null)
                {
                    PopManager.ShowSimpleItem(skillDef.desc, default(POP_TYPE), 3.5f);
                }
            }
        }
        else
        {
            Debug.Log("skill can't find pet:" + _serverBallID);
        }
    }

    /// <summary>
    /// Buffs for unknown skills are dropped before any pet lookup.
    /// </summary>
    private void OnBuffEffect(object obj)
    {
        MsgBufEffectNty msg = obj as MsgBufEffectNty;
        SkillDef skillDef = SkillConfig.GetDef(msg.SkillID);
        if (skillDef == null)
        {
            return;
        }

        uint _serverBallID = SingletonBase<BattleModel>.Instance.GetBallID(msg.Uid);
        Pet _pet = PetManager.GetPet(_serverBallID);
        if (_pet != null)
        {
            _pet.UpdateBuff(msg, skillDef);

            if (SingletonBase<BattleModel>.Instance.myID == msg.Uid)
            {
                // For the local player, skills 5 and 1201 switch bars: Flag 1 shows the water bar,
                // and any other flag shows the air bar.
                if (msg.SkillID == 5 || msg.SkillID == 1201)
                {
                    if (msg.Flag == 1)
                    {
                        this.BattleUI.AirBar.Hide();
                        this.BattleUI.WaterBar.Show();
                    }
                    else
                    {
                        this.BattleUI.AirBar.Show();
                        this.BattleUI.WaterBar.Hide();
                    }
                }
            }
        }
        else
        {
            Debuger.LogError("buff can't find pet:" + _serverBallID);
        }
    }

    private void OnSkillCDNty(object obj)
    {
        MsgSkillCDNty msg = obj as MsgSkillCDNty;
        _battleUI.ShowSkillCD(msg.CD, msg.SkillIndex);
    }
    private void OnSkillAirNty(object obj)
    {
        this.BattleUI.AirBar.Recover();
    }
    private void OnSkillHitNty(object obj)
    {
        MsgSkillHitNty msg = obj as MsgSkillHitNty;
        SkillDef skillDef = SkillConfig.GetDef(msg.SkillID);
        if (skillDef == null)
        {
            return;
        }
        Pet caster = PetManager.GetPet(SingletonBase<BattleModel>.Instance.GetBallID(msg.Uid));
        // The hit effect plays only for a known caster, a ball type above 100 and a nonzero hit
        // effect id, which is also the effect's path name.
        if (caster != null && msg.BallType > 100 && skillDef.hitEffect > 0)
        {
            caster.ShowEffect(AssetPathUtil.GetEffectPath(skillDef.hitEffect.ToString()), skillDef.hitEffTime);
        }
    }

    private void OnNotifySelectAnimal(object obj)
    {
        MessageNotifyExpUpSelectAnimal msg = obj as MessageNotifyExpUpSelectAnimal;
        ModuleManager.Show(ModuleType.MIX_ANIMAL_SELECT_PANEL, msg.animalids);
    }

    /// <summary>
    /// A message that is not a MessageNotifyRefreshTree is ignored; otherwise the tree data
    /// replaces the model's copy.
    /// </summary>
    private void OnNotifyRefreshTree(object obj)
    {
        MessageNotifyRefreshTree msg = obj as MessageNotifyRefreshTree;
        if (msg != null)
        {
            SingletonBase<BattleModel>.Ins.TreeData = msg.datas;
        }
    }

    private void OnEndRoom(object obj)
    {
        _battleUI.ShowResultUI(obj as MsgEndRoom);
    }

    /// <summary>
    /// Setting _battleIsOver first freezes Update and FixedUpdate before the battle UI is hidden
    /// and the survival result panel opens.
    /// </summary>
    private void OnSurvivalBattleOver(object obj)
    {
        _battleIsOver = true;
        _battleUI.Hide();
        ModuleManager.Hide(ModuleType.MIX_ANIMAL_SELECT_PANEL);
        MessageLiveGameOver msg = obj as MessageLiveGameOver;
        ModuleManager.Show(ModuleType.SURVIVAL_RESULT_PANEL, msg);
    }
    #endregion


    /// <summary>
    /// Nothing ticks once the battle is over or the stage is hidden.
    /// </summary>
    public override void Update()
    {
        if (_battleIsOver)
        {
            return;
        }
        _curFrame++;
        _battleUI.Update();
        PetManager.Update();
        BattleInputManager.Update();

        SingletonBase<MicPhoneManager>.Instance.Update();
        _camera.Update();

        //update food
        int max = _foodList.Count;
        // The food list is walked backwards, so RemoveAt on cached or disposed food does not skip
        // the next entry.
        for (int i = max - 1; i >= 0; i--)
        {
            if (_foodList[i].IsDispose || _foodList[i].IsCache)
            {
                _foodList.RemoveAt(i);
                continue;
            }
            _foodList[i].Update();
        }
        // The count is read once before the loop, so the loop expects _actorList not to change
        // while actors update.
        max = _actorList.Count;
        for (int i = 0; i < max; i++)
        {
            _actorList[i].Update();
        }
    }

    public override void FixedUpdate()
    {
        if (_battleIsOver)
        {
            return;
        }
        PetManager.FixedUpdate();
    }

    /// <summary>
    /// Clears the battle model, stops heartbeats and takes emotes offline. Setting _battleIsOver
    /// stops updates before the socket handlers are removed.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        SingletonBase<BattleModel>.Instance.Clear();
        BattleHeartBeatListener.Clear();
        this.BattleUI.EmoManager.Offline();
        _battleIsOver = true;
        RemoveListener();
        Debuger.Log("battle Stage over");
        SingletonBase<MicPhoneManager>.Instance.DegisterMic();
    }

    /// <summary>
    /// Calls Hide first, so the handlers are removed before the tables, pets, layers and pools are
    /// cleared.
    /// </summary>
    public override void Dispose()
    {
        Hide();

        SingletonBase<BattleModel>.Instance.RemoveAllEventListender();
        _battleUI.Dispose();
        _foodDic.Clear();
        _foodList.Clear();
        _effDic.Clear();
        _actorList.Clear();
        _treeDic.Clear();
        PetManager.Clear();
        LayerManager.ClearLayers();
        PoolManager.Clear();
    }

    public override EnumStageType GetSType()
    {
        return EnumStageType.BATTLE;
    }

    /// <summary>
    /// Stores the inviting leader's id for onJoinInTeam, shows an accept-or-reject alert, and
    /// schedules HideInviteInTeamAlert with a delay of 15.
    /// </summary>
    private void onShowInviteInTeamAlert(object obj)
    {
        RetTeamInvite retTeamInvite = obj as RetTeamInvite;
        LoginManager.currentTeamInviteId = retTeamInvite.LeaderId;
        TeamInviteAlert.ShowTeamInviteAlert(retTeamInvite.InvName + "邀请你加入队伍", onJoinInTeam, EnumAlertStyle.YESNO, null, "接受", "拒绝");
        SetTimeout.Start(HideInviteInTeamAlert, 15, true);
    }

    private void HideInviteInTeamAlert()
    {
        TeamInviteAlert.HideTeamInviteAlert();
    }

    /// <summary>
    /// Cancels the scheduled auto-hide and sends a join request using the leader id stored when the
    /// invite arrived.
    /// </summary>
    private void onJoinInTeam()
    {
        SetTimeout.Clear(HideInviteInTeamAlert);
        ReqJoinUserTeam reqJoinUserTeam = new ReqJoinUserTeam();
        reqJoinUserTeam.LeaderId = LoginManager.currentTeamInviteId;
        TeamSocketManager.Send<ReqJoinUserTeam>(TeamCmd.JoinUserTeam, reqJoinUserTeam);
    }

}
