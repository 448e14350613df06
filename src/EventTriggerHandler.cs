/*
 * Passes Unity EventSystem pointer down, up, click and exit events on a GameObject to public
 * delegate fields that callers assign. Get adds the component the first time and returns the same
 * one after that. A delegate that is not assigned is skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerHandler : MonoBehaviour, IPointerDownHandler, IPointerClickHandler, IPointerUpHandler, IPointerExitHandler {
	public delegate void VoidDelegate(PointerEventData eventData);		
	public delegate void VoidNoParaDelegate();

	public VoidDelegate onClick;
	public VoidDelegate onPointerDown;
	public VoidDelegate onPointerUp;
	public VoidNoParaDelegate onPointerOut;

	public static EventTriggerHandler Get(GameObject go)
	{
		EventTriggerHandler trigger = go.GetComponent<EventTriggerHandler>();
		if(trigger == null)
		{
			trigger = go.AddComponent<EventTriggerHandler>();
		}
		return trigger;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (onClick != null)
		{
			onClick(eventData);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (onPointerDown != null)
		{
			onPointerDown(eventData);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (onPointerUp != null)
		{
			onPointerUp(eventData);
		}
	}

	/// <summary>
	/// Exit passes no event data, because onPointerOut is a delegate that takes no parameters.
	/// </summary>
	public void OnPointerExit(PointerEventData eventData)
	{
		if (onPointerOut != null)
		{
			onPointerOut();
		}
	}

	/// <summary>
	/// Nulling the delegates on destroy drops this component's references to its listeners and
	/// their targets.
	/// </summary>
	public  void OnDestroy()
	{
		this.onClick = null;
		this.onPointerDown = null;
		this.onPointerUp = null;
		this.onPointerOut = null;
	}
	
}
