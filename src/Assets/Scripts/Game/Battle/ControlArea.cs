/*
 * Forwards pointer down, drag and up on this area to the STICK joystick, so touches anywhere in
 * the area drive it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ControlArea : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    /// <summary>
    /// Every handler dereferences it without a check.
    /// </summary>
    public HRYJoyStick STICK;

    public RectTransform rectTransform
    {
        get { return transform as RectTransform; }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        STICK.OnPointerDown(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        STICK.OnDrag(eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        STICK.OnPointerUp(eventData);
    }
}
