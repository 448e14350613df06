/*
 * Builds a red marker as a new child of a target object and returns it hidden, so callers show it
 * through the returned RedPoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class RedPointManager : SingletonInstance<RedPointManager>
{
    public RedPoint AddRedPoint(GameObject target)
    {
        return AddRedPoint(target, Vector2.zero, Vector2.one);
    }

    public RedPoint AddRedPoint(GameObject target, Vector2 offset, Vector2 anchor)
    {
        GameObject go = new GameObject("RedPoint");
        RectTransform rt = go.AddComponent<RectTransform>();
        rt.SetParent(target.transform, false);
        // Anchor min and max are equal, so the marker is pinned to one point; the default overload
        // gives (1,1) plus zero, the parent's top-right corner.
        rt.anchorMin = anchor + offset;
        rt.anchorMax = anchor + offset;
        rt.anchoredPosition = Vector2.zero;
        go.AddComponent<Image>().color = Color.red;
        RedPoint redPoint = go.AddComponent<RedPoint>();
        redPoint.Hide();
        return redPoint;
    }
}
