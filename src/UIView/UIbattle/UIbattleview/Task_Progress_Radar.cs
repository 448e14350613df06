/*
 * Builds and updates a minimap for the current battle. Start reads its size, instantiates markers
 * for configured map nodes and areas, pooled tree markers in team mode, and the player's own
 * marker, then listens for tree updates, which OnDestroy removes again. Every world position goes
 * through MapPosToRadarPos, which scales map coordinates to the panel size. Other code pushes
 * positions in through UpdateMyPos, UpdateTeamPos and UpdateKingPos; _teamTagDic maps player ids
 * to tag images and _kingImage remembers which single marker shows the king sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class RadarUI : MonoBehaviour {

    private float _width;
    private float _height;

    private Image _me;
    private RectTransform _transf;

    /// <summary>
    /// Scratch vector shared by most methods; each sets it right before use, so no value carries
    /// between calls.
    /// </summary>
    private Vector2 _posHelp;

    /// <summary>
    /// Team member tags keyed by player id, created on the first UpdateTeamPos for that id and
    /// destroyed by RemoveTeamMember.
    /// </summary>
    private Dictionary<ulong, Image> _teamTagDic;
    private GameObject _teamTag;
    private Sprite _teamTagSprite;
    private Sprite _meSprite;

    private Image _enemyKingImage;

    private List<RectTransform> _treeList;

    private Image _bg;
    /// <summary>
    /// The one marker now wearing the king sprite: _me, a team tag, _enemyKingImage, or null before
    /// any king update.
    /// </summary>
    private Image _kingImage;

    private SceneEffect _callTogetherEff;

    void Start () {
        _transf = transform as RectTransform;
        _bg = transform.GetComponent<Image>();
        // The panel size is read once here and MapPosToRadarPos scales by it, so a later resize is
        // not picked up.
        _width = _transf.sizeDelta.x;
        _height = _transf.sizeDelta.y;
        _posHelp = Vector2.zero;

        //根据区域配置生成雷达
        BattleDef bDef = GameConfig.GetBattleDef(SingletonBase<BattleModel>.Ins.mapID);

        var nodeList = MapConfig.NodeList;

        for (int i = 0, count = nodeList.Count; i < count; ++i)
        {
            string landId = nodeList[i].landID.ToString();
            // Only nodes whose land id is listed for this battle get a marker, and ids with no
            // prefab for the map type are skipped.
            if (bDef.radarIDList.Contains(landId))
            {
                GameObject resObj = ResourceManager.GetResource(AssetPathUtil.GetUI("Radar/" + SingletonBase<BattleModel>.Ins.mapType + "/" + landId)) as GameObject;
                if (resObj == null)
                {
                    continue;
                }
                RectTransform rect = Object.Instantiate(resObj).transform as RectTransform;
                rect.SetParent(_transf, false);
                _posHelp.Set(nodeList[i].px, nodeList[i].py);
                rect.anchoredPosition = MapPosToRadarPos(_posHelp);
                // Nodes of type 53 or 54 move to the first sibling slot, so they draw beneath the
                // other markers.
                if(nodeList[i].type == 53 || nodeList[i].type == 54)
                {
                    rect.SetSiblingIndex(0);
                }
            }
        }



        var areaList = MapConfig.AreaList;

        for (int i = 0, count = areaList.Count; i < count; ++i)
        {
            // Areas of type 0 get no marker.
            if (areaList[i].type == 0)
            {
                continue;
            }
            GameObject resObj = ResourceManager.GetResource(AssetPathUtil.GetUI("Radar/" + SingletonBase<BattleModel>.Ins.mapType + "/" + areaList[i].landID)) as GameObject;
            if (resObj == null)
            {
                continue;
            }
            RectTransform rect = Object.Instantiate(resObj).transform as RectTransform;
            rect.SetParent(_transf, false);
            _posHelp.Set(nodeList[i].px, nodeList[i].py);
            rect.anchoredPosition = MapPosToRadarPos(_posHelp);
            // Area markers go to the back and take the area's scaleX and scaleY as their scale.
            rect.SetSiblingIndex(0);
            _posHelp.Set(areaList[i].scaleX, areaList[i].scaleY);
            rect.localScale = _posHelp;
        }



        _teamTag = _transf.FindChild("TeamTag").gameObject;
        _teamTagSprite = _teamTag.GetComponent<Image>().sprite;
        _teamTagDic = new Dictionary<ulong, Image>();
        _enemyKingImage = _transf.FindChild("KingTag").GetComponent<Image>();
        // An index past the end puts the enemy king tag last among the children existing now; _me
        // and team tags added later still draw above it.
        _enemyKingImage.transform.SetSiblingIndex(999);

        //树木信息初始化
        _treeList = new List<RectTransform>();
        // Three tree markers are pooled, and only in team mode; other modes leave _treeList empty.
        if(SingletonBase<BattleModel>.Ins.battleMode == BattleModeType.TEAM)
        {
            for (int i = 0; i < 3; ++i)
            {
                GameObject resObj = ResourceManager.GetResource(AssetPathUtil.GetUI("Radar/" + SingletonBase<BattleModel>.Ins.mapType + "/999")) as GameObject;
                GameObject obj = Object.Instantiate(resObj);
                obj.SetActive(false);
                obj.transform.SetParent(_transf, false);
                _treeList.Add(obj.transform as RectTransform);
            }
        }
        
        if(SingletonBase<BattleModel>.Ins.mapType == MapType.MIX)
        {
            _bg.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_UI,AssetPathUtil.GetUI("Radar/mixradar"));
        }

        GameObject resObjM = ResourceManager.GetResource(AssetPathUtil.GetUI("Radar/0")) as GameObject;
        _me = Object.Instantiate(resObjM).GetComponent<Image>();
        _me.transform.SetParent(_transf, false);
        _meSprite = _me.sprite;

        // Called once with null so trees already known before the first event are placed.
        OnTreeDataUpdate(null);
        SingletonBase<BattleModel>.Ins.AddEventListener(BattleEvent.TREE_UPDATE, OnTreeDataUpdate);

    }

    private void OnTreeDataUpdate(BaseEvent evt)
    {
        if (SingletonBase<BattleModel>.Ins.TreeData != null)
        {
            int count = SingletonBase<BattleModel>.Ins.TreeData.Count;
            int index = 0;
            // Active trees fill the pooled markers in order while index counts them; the loop
            // below hides the markers left over.
            for (int i = 0; i < count; ++i)
            {
                if (SingletonBase<BattleModel>.Ins.TreeData[i].status)
                {
                    _treeList[index].gameObject.SetActive(true);
                    _posHelp.Set(SingletonBase<BattleModel>.Ins.TreeData[i].x, SingletonBase<BattleModel>.Ins.TreeData[i].y);
                    _treeList[index].anchoredPosition = MapPosToRadarPos(_posHelp);
                    index++;
                }
            }

            for (int i = index; i < _treeList.Count; ++i)
            {
                _treeList[i].gameObject.SetActive(false);
            }
        }
    }

    private Vector2 MapPosToRadarPos(Vector2 pos)
    {
        // With a 200x100 panel and a 1000x500 map, map point (500, 250) becomes (100, 50); the
        // origin is not shifted, so placement relies on the markers' anchors.
        pos.Set(pos.x * _width / BattleUtil.MapWidth, pos.y * _height / BattleUtil.MapHeight);
        return pos;
    }

    public void UpdateKingPos(usercmd.TeamInfoMsg msg)
    {
        // Picks the new king's marker: _me for this player, an existing team tag (moved here), or
        // the enemy tag for any other nonzero id. An unchanged king returns early; otherwise the
        // previous holder is reset (own sprite restored, enemy tag hidden, or team sprite
        // restored). An id of 0 with no tag only clears the old king and leaves _kingImage null.
        Image image = null;
        _posHelp.Set(msg.x,msg.y);
        if(msg.playerid == SingletonBase<BattleModel>.Ins.myID)
        {
            if (_kingImage == _me)
                return;
            image = _me;
            _me.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_UI,AssetPathUtil.GetUI("Radar/king0"));
        }
        else if (_teamTagDic.TryGetValue(msg.playerid,out image))
        {
            image.rectTransform.anchoredPosition = MapPosToRadarPos(_posHelp);
            if (image == _kingImage)
                return;

            image.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_UI, AssetPathUtil.GetUI("Radar/king1"));
        }
        else if(msg.playerid > 0)
        {
            _enemyKingImage.rectTransform.anchoredPosition = MapPosToRadarPos(_posHelp);
            if (_kingImage == _enemyKingImage)
                return;

            image = _enemyKingImage;
            _enemyKingImage.gameObject.SetActive(true);
        }

        if (_kingImage == _me)
        {
            _me.sprite = _meSprite;
        }
        else if(_kingImage == _enemyKingImage)
        {
            _enemyKingImage.gameObject.SetActive(false);
        }
        else if(_kingImage != null)
        {
            _kingImage.sprite = _teamTagSprite; 
        }
        
        _kingImage = image;
    }

    public void UpdateMyPos(Vector3 pos)
    {
        _posHelp.Set(pos.x,pos.y);
        if(_me != null)
        {
            // Only x and y of pos reach the marker, through the implicit conversion to Vector2.
            _me.rectTransform.anchoredPosition = MapPosToRadarPos(pos);
        }
    }

    public void UpdateTeamPos(ulong uid, float x,float y)
    {
        _posHelp.Set(x, y);
        Image image;
        // An unknown id clones the TeamTag template, activates it and parents it to the radar, so
        // the first report for a member creates its tag.
        if (!_teamTagDic.TryGetValue(uid, out image))
        {
            GameObject tag = Object.Instantiate(_teamTag);
            tag.SetActive(true);
            image = tag.transform.GetComponent<Image>();
            image.rectTransform.SetParent(_transf, false);
            _teamTagDic.Add(uid, image);
        }

        if (image != null)
        {
            image.rectTransform.anchoredPosition = MapPosToRadarPos(_posHelp);
        }

    }

    public void RemoveTeamMember(ulong uid)
    {
        if( _teamTagDic.ContainsKey(uid))
        {
            Image image = _teamTagDic[uid];
            Object.Destroy(image.gameObject);
            _teamTagDic.Remove(uid);
        }
    }

    public void ShowCallTogetherEff(ulong playerid)
    {
        Image img = null;
        // The effect attaches to the player's own marker or a team tag; ids with no marker do
        // nothing.
        if (playerid == SingletonBase<BattleModel>.Ins.myID)
            img = _me;
        else
            _teamTagDic.TryGetValue(playerid, out img);
        if(img != null)
        {
            // One effect instance is made lazily and then reused: later calls reactivate and
            // replay it, and each call reparents it to the chosen marker at its centre.
            if (_callTogetherEff == null)
            {
                _callTogetherEff = PoolManager.GetEffect(AssetPathUtil.GetEffectPath("UI006"), 5, pLayerName:"UI");
                _callTogetherEff.transform.localScale = new Vector3(50, 50, 50);
            }
            else
            {
                _callTogetherEff.IsActive = true;
                _callTogetherEff.Play(5);//重置依赖于激活的动画播放，故会在播放至时间而消除的情况需要重新播放
            }
            _callTogetherEff.transform.SetParent(img.transform, false);
            _callTogetherEff.Position = Vector3.zero;
        }
    }

    void Update () {
	    
	}

    /// <summary>
    /// Removes the tree listener added in Start so the model stops calling this view, and disposes
    /// the effect if one was made.
    /// </summary>
    public void OnDestroy()
    {
        SingletonBase<BattleModel>.Ins.RemoveEventListener(BattleEvent.TREE_UPDATE, OnTreeDataUpdate);
        if(_callTogetherEff != null)
        {
            _callTogetherEff.Dispose();
            _callTogetherEff = null;
        }
    }
}
