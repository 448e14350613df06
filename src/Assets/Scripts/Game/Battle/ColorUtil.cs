/*
 * Shared colors: an opaque mid-gray and a fully transparent white.
 */
using UnityEngine;

public static class ColorUtil
{
    public static readonly Color BUTTON_GRAY = new Color(0.5f, 0.5f, 0.5f, 1f);
    public static readonly Color TRANSPARENT = new Color(1f, 1f, 1f, 0f);
}
