/*
 * On-screen joystick: pointer events move the knob within the base's radius and store a normalized
 * DIRECTION, raising PointerDown, Drag and PointerUp for listeners. In Free mode the base jumps to
 * the touch point and returns home on release. Online locates the knob and End clears all
 * listeners; both recenter it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class HRYJoyStick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public enum JoyStickType
    {
        Fixed,
        Free
    }

    public JoyStickType type = JoyStickType.Free;
    public Image Stick;
    public Vector2 DIRECTION;
    public UnityEvent PointerDown = new UnityEvent();
    public UnityEvent Drag = new UnityEvent();
    public UnityEvent PointerUp = new UnityEvent();

    private Vector2 _homePos;

    public RectTransform rectTransform
    {
        get { return transform as RectTransform; }
    }

    public void Online()
    {
        Stick = transform.FindChild("Stick").GetComponent<Image>();
        ResetStick();
    }

    public void End()
    {
        PointerDown.RemoveAllListeners();
        Drag.RemoveAllListeners();
        PointerUp.RemoveAllListeners();
        ResetStick();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Saved before any move so OnPointerUp can restore the base, whether or not Free mode
        // moved it.
        _homePos = rectTransform.anchoredPosition;
        if (type == JoyStickType.Free)
        {
            rectTransform.position = eventData.position;
        }
        MoveStick(eventData.position);
        PointerDown.Invoke();
    }

    public void OnDrag(PointerEventData eventData)
    {
        MoveStick(eventData.position);
        Drag.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Listeners run before the reset, so they still read the last DIRECTION.
        PointerUp.Invoke();
        rectTransform.anchoredPosition = _homePos;
        ResetStick();
    }

    //摇杆偏离中心的距离限制在底盘半径内, DIRECTION 的长度即力度(0~1)
    private void MoveStick(Vector2 pos)
    {
        // The pointer's screen position and the base's world position are compared directly as if
        // in one space.
        Vector2 center = rectTransform.position;
        Vector2 offset = pos - center;
        float radius = rectTransform.sizeDelta.x / 2;
        if (offset.magnitude > radius)
        {
            // Width 200 gives radius 100: offset (300,0) clamps to (100,0) and DIRECTION (1,0);
            // offset (30,40) stays, giving DIRECTION (0.3,0.4).
            offset = offset / offset.magnitude * radius;
        }
        Stick.rectTransform.position = center + offset;
        DIRECTION = offset / radius;
    }

    private void ResetStick()
    {
        Stick.rectTransform.anchoredPosition = Vector2.zero;
        DIRECTION = Vector2.zero;
    }
}
