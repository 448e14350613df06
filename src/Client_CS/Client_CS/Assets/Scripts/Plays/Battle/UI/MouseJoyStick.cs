/*
 * Turns a pointer drag into a unit direction. After Online is called, each drag sets DIRECTION
 * from the press point and fires Drag, and each release zeroes DIRECTION and fires Stop.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class MouseJoyStick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public Vector2 DIRECTION;
    public UnityEvent Drag = new UnityEvent();
    public UnityEvent Stop = new UnityEvent();

    /// <summary>
    /// Until Online runs, drags and releases are ignored. No shown code sets this back to false.
    /// </summary>
    private bool _online;

    public void Online()
    {
        _online = true;
        DIRECTION = Vector2.zero;
    }

    //实现按下才会收到抬起
    public void OnPointerDown(PointerEventData eventData)
    {
    }

    //鼠标按下后拖动的方向即移动方向, 全力移动
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 offset = eventData.position - eventData.pressPosition;
        // A zero offset is skipped to avoid dividing by zero, so DIRECTION keeps its last value.
        if (!_online || offset.magnitude == 0)
        {
            return;
        }
        // Only the direction is kept, not the distance. An offset of (30,40) has length 50 and
        // gives (0.6,0.8).
        DIRECTION = offset / offset.magnitude;
        Drag.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!_online)
        {
            return;
        }
        DIRECTION = Vector2.zero;
        Stop.Invoke();
    }
}
