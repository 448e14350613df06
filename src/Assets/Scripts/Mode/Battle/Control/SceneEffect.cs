/*
 * Wraps a loaded effect model; OnModelInit collects its renderers, particle systems and animators.
 * Each renderer's sorting order becomes its prefab order plus the requested order plus a layer
 * offset. The prefab order is kept in _renderSortDic, so later changes recompute the value instead
 * of adding to it. Play restarts everything and arms a timer; when the timer fires, or Cache is
 * called, the effect goes to PoolManager under its model URL for reuse. Update moves the effect by
 * network position only while it is live and canMove is set.
 */
using UnityEngine;
using System.Collections.Generic; 

public class SceneEffect : BaseActor
{ 
    const string ANIM_STATE_NAME = "play";
	float _destoryTime = 2f;
	ParticleSystem[] _particleSystems;
    Animator[] _animators;

    Renderer[] _renders;
    int _renderCount;
    string _sortingLayer;
    int _sortingOrder;


    /// <summary>
    /// True while the effect sits in the pool: Play clears it, and Cache and Dispose set it.
    /// </summary>
    bool _isCache = false; 

    int _layer;
    float _netAngle;
    bool _canMove = false;

    Dictionary<Renderer, int> _renderSortDic;
    public SceneEffect(int effectLayer = 9)
	{
        _layer = effectLayer;
		_container.name = "Effect";
        _renderSortDic = new Dictionary<Renderer, int>();
	}

    public void LoadModel(string url, float lastTime = 2, int sortingOrder = 0,string layerName="Actor")
	{
        _sortingLayer = layerName;
        _sortingOrder = sortingOrder;
        LoadModelSync(url);
        _destoryTime = lastTime;
        // A lastTime of zero or less arms no timer, so the effect stays until Cache or Dispose is
        // called.
        if (_destoryTime > 0)
            SetTimeout.Start(OnPlayEnd, _destoryTime, true);
	}

	public void Play(float lastTime = 2)
	{
        _isCache = false;
        if (_particleSystems != null)
        {
            foreach (ParticleSystem s in _particleSystems)
            {
                s.Play();
            }
        }
        if (_animators != null)
        {
            foreach (Animator a in _animators)
            {
                a.Play(ANIM_STATE_NAME, 0, 0f);
            }
        }
        // Drops any timer left from an earlier play, so only one OnPlayEnd is pending.
        SetTimeout.Clear(OnPlayEnd);
        _destoryTime = lastTime;
        if (_destoryTime > 0)
            SetTimeout.Start(OnPlayEnd, _destoryTime, true);
	}

    public void Show(Transform parent, Vector3 pos)
    {
        transform.SetParent(parent, false);
        transform.localPosition = pos;
    }

    public void SetLayer(int layer)
    {
        _layer = layer;
        SetSortingOrder(_sortingOrder);
    }
 
    protected override void OnModelInit()
    {
        base.OnModelInit();

        _renders = _model.GetComponentsInChildren<Renderer>();
        if (_renders != null)
        {
            _renderCount = _renders.Length;
            for (int i = 0; i < _renderCount; i++)
            { 
                _renders[i].sortingLayerName = _sortingLayer;
                // Stores the prefab's own order before offsetting it. With prefab order 2,
                // sortingOrder 5 and layer 9, the renderer ends at 16.
                _renderSortDic.Add(_renders[i], _renders[i].sortingOrder);
                _renders[i].sortingOrder += _sortingOrder + _layer;
            }
        }
        _particleSystems = _model.GetComponentsInChildren<ParticleSystem>();
        _animators = _model.GetComponentsInChildren<Animator>();
    }

    public override void Update()
    {
        base.Update();
        if (isCache) return;

        if (IsDispose) return;
        if (!canMove) return;
        NetMoving();
    }

    public void HideNewTag()
    {
        if (_model == null) return;
        Transform tag = _model.transform.FindChild("new");
        if (tag != null)
        tag.gameObject.SetActive(false);
    }

    public override void SetNetMovePos(Vector3 pos, float angle)
    {
        base.SetNetMovePos(pos, angle);
        _netAngle = angle * -1;
		transform.localRotation = Quaternion.Euler(0, 0, _netAngle);
    }
     
    public Renderer[] Renders
    {
        get
        { 
            return _renders;
        }
    }

    public void SetSortingLayer(string layerName)
    {
        _sortingLayer = layerName;
        for (int i = 0; i < _renderCount; i++)
        {

            _renders[i].sortingLayerName = layerName; 
        }
    }
    public void SetSortingOrder(int sortingOrder)
    {
        _sortingOrder = sortingOrder;
        for (int i = 0; i < _renderCount; i++)
        {
            
            // Recomputes from the stored prefab order, so repeated calls replace the value rather
            // than add to it. SetLayer relies on this to swap the layer offset.
            _renders[i].sortingOrder = _renderSortDic[_renders[i]] + sortingOrder + _layer;
        }
    }

    public virtual void OnPlayEnd()
	{
        Cache();
	}

	public void Cache()
	{
        // Repeated calls add the instance to the pool only once.
        if(_isCache) return;
        _isCache = true;
		SetTimeout.Clear(OnPlayEnd);
		_destoryTime = 0;
        PoolManager.AddEffect(_modelUrl,this);
	}

	public bool isCache
	{
		get { return _isCache; }
	}

    public bool canMove
    {
        set 
        {
            _canMove = value; 
        }
        get 
        {
            return _canMove;
        }
    }

    public override void Dispose()
    {
        if (_isDispose) return;
        _renderSortDic.Clear();
        SetTimeout.Clear(OnPlayEnd);
        // Marking it cached makes Update return before moving it.
        _isCache = true;
        _destoryTime = 0;

        _particleSystems = null;
		_animators = null;
        _renders = null;
        base.Dispose();
    }
}
