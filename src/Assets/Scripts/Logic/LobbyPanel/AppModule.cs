/*
 * Base for lobby panels that ModuleManager creates and tracks by type string; subclasses override
 * the OnInit, OnShow and OnHide hooks, and Hide reports back to ModuleManager.
 */
using UnityEngine;

public class AppModule : MonoBehaviour
{
	protected object data;

	private string _type;
	private bool _isHide = true;

	public bool IsHide
	{
		get { return _isHide; }
	}

	public void Init(string type)
	{
		_type = type;
		OnInit();
	}

	public void Show(object data)
	{
		this.data = data;
		gameObject.SetActive(true);
		OnShow();
		// Cleared only after OnShow runs, so OnShow still sees IsHide as true.
		_isHide = false;
	}

	public virtual void Hide()
	{
		_isHide = true;
		OnHide();
		gameObject.SetActive(false);
		ModuleManager.DispathcEvent(ModuleEvent.HIDE, _type);
	}

	public void Destroy()
	{
		// Unregisters first so the next ModuleManager.Show builds a fresh instance.
		ModuleManager.Remove(_type);
		Destroy(gameObject);
	}

	public void SetSiblingIndex(int index)
	{
		transform.SetSiblingIndex(index);
	}

	protected virtual void OnInit()
	{
	}

	protected virtual void OnShow()
	{
	}

	protected virtual void OnHide()
	{
	}

	protected virtual void OnDestroy()
	{
	}
}
