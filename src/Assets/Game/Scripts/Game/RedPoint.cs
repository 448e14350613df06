/*
 * Marker component that shows or hides itself by toggling its object's active state.
 */
using UnityEngine;

public class RedPoint : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
