/*
 * Base for scene actors: each instance owns an empty container GameObject parented under
 * LayerManager.actorLayer, and a model prefab, loaded at once or through a ResourceManager
 * callback, is instantiated as its child. Position is the container's local position, which can be
 * driven three ways: NetMoving easing toward a server-sent position and velocity, Update chasing a
 * Pet target, or direct assignment. Update also runs an optional breathing scale pulse on the
 * model. Dispose releases the model resource and destroys the container, after which Update does
 * nothing.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class BaseActor : EventDispatcher
{
	protected bool _isActive = true;
	protected GameObject _container;
    protected GameObject _model;
	protected Transform _transform;
	protected Vector3 _rotation;
	/// <summary>
	/// Captured from the model's local scale when it loads; breathing returns to it and takes its
	/// step size from its x component.
	/// </summary>
	protected Vector3 _initialScale = Vector3.zero;
	protected Collider2D _collier;
    protected Animator _anim;
	protected SpriteRenderer _render;
	protected bool _isDispose;
	//model的url
    protected string _modelUrl;

    #region 呼吸特效	
    /// <summary>
    /// When set, Update grows and shrinks the model in a repeating cycle.
    /// </summary>
    private bool _breathEffectOn;
    private Vector3 _maxScale;
    private Vector3 _minScale;
    /// <summary>
    /// Scale added or removed on each Update call while breathing, worked out in OpenBreathEffect.
    /// </summary>
    private float _scaleChangePerFrame;
    private float _breathTime;
    #endregion
    /// <summary>
    /// Pet this actor flies toward in Update; Hide clears it when the pet is reached, dies or is
    /// disposed.
    /// </summary>
    protected Pet _moveTarget;
	/// <summary>
	/// Units per second when chasing _moveTarget.
	/// </summary>
	private float _moveSpeed = 7f;
    protected bool _isStatic;

	public Vector3 netPosition; //网络位置
    public Vector3 netVelocity; //网络速度
    /// <summary>
    /// Squared gap between the current position and the extrapolated net position, from the latest
    /// NetMoving call.
    /// </summary>
    public float sqrDistance;
    private Vector3 curPos;
	/// <summary>
	/// The container is built at construction, so _transform is valid before any model is loaded.
	/// </summary>
	public BaseActor():base()
    {
		_container=new GameObject();
        _transform = _container.transform;
        _transform.SetParent (LayerManager.actorLayer);
		_isDispose=false;
	}
	public virtual bool IsActive
    {
		get{
            return _isActive;
		}
		set{
			// Only a real change reaches SetActive, so assigning the same value again does
			// nothing.
			if(_isActive!=value)
            {
				_isActive=value;
				_container.SetActive(value);
			}
		}
	}
    public void SetIsStatic(bool value)
    {
        _transform.gameObject.isStatic = true;
        if (_model != null)
        {
            _model.isStatic = value;
        }
    }
    public virtual Vector3 Position
    {
		get{
            return _transform.localPosition;
		}
		set{
            _transform.localPosition = value;
		}
	}
    public Transform transform
    {
		get{
			return _transform;
		}
	}
	public Collider2D Collider
    {
		get{
			return _collier;
		}
	}
    #region 网络驱动
    /// <summary>
    /// Only x and y are taken; z keeps the actor's current depth.
    /// </summary>
    public virtual void SetNetMovePos(Vector3 pos, float angle = 0)
    {
        netPosition.x = pos.x;
        netPosition.y = pos.y;
        netPosition.z = Position.z;
    }
    public virtual void SetNetSpeed(Vector3 speed)
    {
        netVelocity = speed;
        // Velocity is kept planar so the extrapolation in NetMoving never shifts depth.
        netVelocity.z = 0;
    }
    /// <summary>
    /// Meant to run once per frame. It pushes netPosition forward by netVelocity times deltaTime,
    /// then eases Position toward it with a blend factor that grows with the gap. At deltaTime
    /// 0.02, a squared gap of 60 uses 25*0.02 = 0.5 and closes half the distance this frame, while
    /// a gap of 3 uses 4*0.02 = 0.08. Gaps at or below 0.0001 snap exactly.
    /// </summary>
    public void NetMoving()
    {
        // When x and y already match, nothing moves and the velocity extrapolation is skipped too.
        if (netPosition.x == Position.x && netPosition.y == Position.y)
        {
            return;
        }
        curPos = Position;
        netPosition.z = curPos.z;
        netPosition += this.netVelocity * Time.deltaTime;
        sqrDistance = (curPos - netPosition).sqrMagnitude;
        // Vector3.Lerp clamps its factor to 1, so at low frame rates the far-gap branches snap
        // straight to the target.
        if (sqrDistance > 100)
        {
            this.Position = Vector3.Lerp(curPos, this.netPosition, 50 * Time.deltaTime);
        }
        else if (sqrDistance > 50)
        {
            this.Position = Vector3.Lerp(curPos, this.netPosition, 25 * Time.deltaTime);
        }
        else if (sqrDistance > 5)
        {
            this.Position = Vector3.Lerp(curPos, this.netPosition, 10 * Time.deltaTime);
        }
        else if (sqrDistance > 0.0001f)
        {
            this.Position = Vector3.Lerp(curPos, this.netPosition, 4 * Time.deltaTime);
        }
        else
        {
            this.Position = netPosition;
        }
    }
    #endregion
    //驱动
    public virtual void MoveTo(Pet pet)
	{
		// Only stores the target; the movement itself happens in Update.
		_moveTarget = pet;
	}
    /// <summary>
    /// 销毁容器与模型。
    /// </summary>
    public virtual void Dispose()
    {
        // Passes the same path and callback that LoadModelSync registered.
        ResourceManager.Release(_modelUrl, OnModelLoadComplete);
        _moveTarget = null;
        _breathEffectOn = false;
        // Destroying the container also destroys the model, because the model is parented under
        // it.
        UnityEngine.Object.Destroy(_container);
        _model = null;
        _transform = null;
        _collier = null;
        // Set last, so Update and anything checking IsDispose stop using the actor.
        _isDispose = true;
    }
    public SpriteRenderer Render
    {
		get{
			return _render;
		}
	}
    public bool IsDispose
    {
		get{
			return _isDispose;
		}
	}
    /// <summary>
    /// Synchronous path: fetches the asset, instantiates it under the container without keeping
    /// world position, and caches the Animator, SpriteRenderer and initial scale before OnModelInit
    /// runs for subclasses.
    /// </summary>
    public void LoadModel(string path)
    {
        _modelUrl = path;
        _model = UnityEngine.Object.Instantiate(ResourceManager.GetResource(path)) as GameObject;
        _model.transform.SetParent(transform, false);
        _rotation = Vector3.zero;
        _anim=_model.GetComponent<Animator>();
        _render = _model.GetComponent<SpriteRenderer>();
        _initialScale = _model.transform.localScale;
        _model.isStatic = _isStatic;
		OnModelInit ();
    }
    public void LoadModelSync(string path)
    {
        _modelUrl = path;
        // Model fields stay null until ResourceManager calls OnModelLoadComplete, so Update skips
        // the actor until then.
        ResourceManager.GetResource(path, OnModelLoadComplete, true);
    }
    /// <summary>
    /// Does the same setup as LoadModel for the delivered asset, except that the Animator is not
    /// looked up here.
    /// </summary>
    void OnModelLoadComplete(object obj)
    {
        _model = UnityEngine.Object.Instantiate(obj as GameObject);
        _model.transform.SetParent(transform, false);
        _rotation = Vector3.zero;
        _render = _model.GetComponent<SpriteRenderer>();
        _initialScale = _model.transform.localScale;
        _model.isStatic = _isStatic;
        OnModelInit();
    }
    public string modelUrl
    {
        get
        {
            return _modelUrl;
        }
    }

    #region 模型呼吸效果
    /// <summary>
    /// maxScaleMultiple * initialScale为模型的最大值,onceTime呼吸一次的时间
    /// </summary>
    public void OpenBreathEffect(float maxScaleMultiple = 1.1f, float onceTime = 1.2f)
    {
        _breathEffectOn = true;
        _breathTime = onceTime;
        // The x growth is split into _breathTime/0.02 steps. With the defaults and an initial x of
        // 1: (1.1 - 1) / (1.2 / 0.02) = 0.1 / 60, about 0.00167 per Update. Call this after the
        // model loads, or _initialScale is still zero and so is the step.
        _scaleChangePerFrame = (maxScaleMultiple * _initialScale.x - _initialScale.x) / (_breathTime / 0.02f);
    }
    public void ResetInitialScale(float scale)
    {
        _initialScale.Set(scale, scale, scale);
        this._curBreathTime = 0;
        // Needs a loaded model; restarts the breath cycle from the new uniform scale.
        _model.transform.localScale = _initialScale;
    }
    public void CloseBreathEffect()
    {
        _breathEffectOn = false;
        if (_model != null)
        {
            // The model may not be loaded yet, so it is checked before the scale is reset.
            _model.transform.localScale = _initialScale;
        }
        this._curBreathTime = 0;
    }
    #endregion

    /// <summary>
    /// Seconds into the current breath cycle; ResetInitialScale and CloseBreathEffect reset it to
    /// 0.
    /// </summary>
    private float _curBreathTime;
    private float _curScaleChange;
    protected virtual void OnModelInit()
    {

    }
	//Default implementation
	public virtual void Update()
    {
        if (_isDispose)
        {
            return;
        }
		if(_model == null)
        {
			return;
		}
		// The model grows for _breathTime seconds and shrinks for the next _breathTime. It then
		// snaps back to _initialScale and the cycle restarts. While pulsing, z is held at 1.
		if(_breathEffectOn)
        {
            _curBreathTime += Time.deltaTime;
            Vector3 scale = _model.transform.localScale;
            if (_curBreathTime < _breathTime)
            {
                scale.Set(scale.x + _scaleChangePerFrame, scale.y + _scaleChangePerFrame, 1);
            }
            else if (_curBreathTime < _breathTime*2)
            {
                scale.Set(scale.x - _scaleChangePerFrame, scale.y - _scaleChangePerFrame, 1);
            }
            else
            {
                scale = _initialScale;
                _curBreathTime = 0;
            }
            _model.transform.localScale = scale;
		}
        //驱动
        if (_moveTarget != null)
        {
            // A target that is dead or disposed ends the chase.
            if (_moveTarget.IsDead || _moveTarget.IsDispose)
            {
                this.Hide();
            }
            else
            {
                Vector3 dis = _moveTarget.Position - this.Position;
                float v = Time.deltaTime * this._moveSpeed;
                // Compares squared lengths to avoid a square root. At deltaTime 0.02 the step is
                // 0.14, so the chase ends once the target is within 0.14 units (squared, 0.0196).
                if (v*v < dis.sqrMagnitude)
                {
                    this.Position += dis.normalized * v;
                }
                else
                {
                    this.Hide();
                }
            }
        }
	}
    /// <summary>
    /// The base version only drops the chase target.
    /// </summary>
    public virtual void Hide()
    {
        this._moveTarget = null;
    }
    public virtual void Open()
    {
        
    }
    public virtual void Close()
    {
        
    }
}
