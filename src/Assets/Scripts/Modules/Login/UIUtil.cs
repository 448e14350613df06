/*
 * UI constants for a 1334x750 reference screen at 100 pixels per unit, plus helpers to set size
 * and position and to clear children.
 */
using UnityEngine;

public static class UIUtil
{
    public const int SCREEN_WIDTH = 1334;
    public const int SCREEN_HEIGHT = 750;
    public const float PIXELS_PER_UNIT = 100f;

    public static void SetSize(RectTransform rectTransform, float width, float height)
    {
        rectTransform.sizeDelta = new Vector2(width, height);
    }

    public static void SetAnchoredPosition(RectTransform rectTransform, float x, float y)
    {
        rectTransform.anchoredPosition = new Vector2(x, y);
    }

    public static void RemoveAllChildren(Transform parent, bool destroy)
    {
        // Walking from the last index keeps the remaining indices valid as children are detached.
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            Transform child = parent.GetChild(i);
            // Destroy is deferred, so destroyed children still count in childCount until the frame
            // ends.
            if (destroy)
                Object.Destroy(child.gameObject);
            else
                child.SetParent(null, false);
        }
    }
}
