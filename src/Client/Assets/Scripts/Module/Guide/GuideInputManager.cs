/*
 * Polls the mouse and keyboard once per Update call and forwards presses to static callbacks. Each
 * button only fires after OpenLeftMouse or OpenRightMouse has enabled it. The else-if chain fires
 * at most one callback per call, in the order left down, right down, left up, right up. The Q and
 * W keys stand in for the button-down events only.
 */
using UnityEngine;

public class GuideInputManager
{
    public delegate void VoidDelegate();
    public static VoidDelegate OnMouseDown;
    public static VoidDelegate OnRightMouseDown;
    public static VoidDelegate OnMouseUp;
    public static VoidDelegate OnRightMouseUp;

    /// <summary>
    /// False until OpenLeftMouse; nothing shown sets it back.
    /// </summary>
    private static bool isLeftMouse;
    private static bool isRightMouse;

    public static void Update()
    {
        if ((Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Q)) && isLeftMouse)
        {
            if (OnMouseDown != null)
            {
                OnMouseDown();
            }
        }
        else if ((Input.GetMouseButtonDown(1) || Input.GetKeyDown(KeyCode.W)) && isRightMouse)
        {
            if (OnRightMouseDown != null)
            {
                OnRightMouseDown();
            }
        }
        else if (Input.GetMouseButtonUp(0) && isLeftMouse)
        {
            if (OnMouseUp != null)
            {
                OnMouseUp();
            }
        }
        else if (Input.GetMouseButtonUp(1) && isRightMouse)
        {
            if (OnRightMouseUp != null)
            {
                OnRightMouseUp();
            }
        }
    }

    public static void OpenLeftMouse()
    {
        isLeftMouse = true;
    }

    public static void OpenRightMouse()
    {
        isRightMouse = true;
    }
}
