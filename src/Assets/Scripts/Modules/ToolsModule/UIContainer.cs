/*
 * Wraps a GameObject cloned from the UIContainer prefab in Resources. It gives the object a size,
 * position and active state and lets content be parented into it, either directly or from a
 * resource loaded with a callback. Dispose releases that load, drops the event listeners and
 * destroys the object.
 */
using UnityEngine;


public class UIContainer : EventDispatcher
{
	/// <summary>
	/// Loaded once and shared by all instances.
	/// </summary>
	private static GameObject prefab;

	protected GameObject _container;
	private RectTransform _rectTransform;

	private Vector2 _sizeDelta;

	protected bool _isDispose;
	protected bool _isActive;
	
	private string _contetUrl;
	
	public UIContainer( float width = 100, float height = 100){
		if(prefab == null)
			prefab = Resources.Load<GameObject>("UIContainer");
		
		_container = GameObject.Instantiate(prefab);
		_rectTransform = _container.GetComponent<RectTransform>();
		
		// Assigning SizeDelta already applies it to the RectTransform.
		SizeDelta = new Vector2(width, height);
		_rectTransform.sizeDelta = SizeDelta;
	}
	
	/// <summary>
	/// Only the last url is kept, and Dispose releases that one.
	/// </summary>
	public void AddContent(string url){
		_contetUrl = url;
		ResourceManager.GetResource(_contetUrl, OnGetContent);
	}

	private void OnGetContent(object content){
		GameObject go = GameObjectUtil.AddChild(_container, content as GameObject);
	}
	public GameObject AddChild(GameObject prefab){
		return GameObjectUtil.AddChild(_container, prefab);
	}

	/// <summary>
	/// Parents without keeping world position and gives the child the container's layer.
	/// </summary>
	public void AddChild(Transform child){
		child.SetParent(_rectTransform, false);
		child.gameObject.layer = _rectTransform.gameObject.layer;
	}

	public void SetParent(Transform value)
	{
		_container.transform.SetParent(value,false);
	}
	
	
	public float Width{
		// Reads the live size, while the setter edits the cached _sizeDelta and writes it back, so
		// the other axis comes from the cache.
		get{ return RectTransform.sizeDelta.x;}
		set{
			_sizeDelta.x = value;
			_rectTransform.sizeDelta = _sizeDelta;
		}
	}
	
	public float Height{
		get{ return RectTransform.sizeDelta.y;}
		set{
			_sizeDelta.y = value;
			_rectTransform.sizeDelta = _sizeDelta;
		}
	}

	public virtual Vector2 Position{
		get{ return _rectTransform.anchoredPosition;}
		set{
			_rectTransform.anchoredPosition = value;
		}
	}

	public RectTransform RectTransform{
		get{ return _rectTransform;}
	}
	
	public Vector2 SizeDelta{
		get{return _sizeDelta;}
		set{
			_sizeDelta = value;
			_rectTransform.sizeDelta = _sizeDelta;
		}
	}
	
	public virtual void SetActive(bool value){
		_isActive = value;
		_container.SetActive(value);
	}
	
	public virtual void Dispose(){
		_isDispose = true;
		ResourceManager.Release(_contetUrl, OnGetContent);
		RemoveAllEventListender();
		GameObject.Destroy(_container);
	}
}
