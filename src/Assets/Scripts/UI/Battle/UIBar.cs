/*
 * Base for bar widgets. Subclasses take their root object, and optionally an empty callback, in
 * Online, and override Show, Hide, Set and Update.
 */
using UnityEngine;

public abstract class UIBar
{

	public GameObject TROOT;

	public Call OnEmptyCall;
	public delegate void Call();

	public abstract void  Show();
	public abstract void  Hide();
	
	public string Name = "default";
	
	protected UIBar() { }

	public virtual void Set(float _currentValue, float _maxValue) {}
	public virtual void Update() { }
	
	public virtual void Online(GameObject troot, Call call=null) 
	{
	}
}
