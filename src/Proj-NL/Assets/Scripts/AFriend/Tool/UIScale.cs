/*
 * Animates a RectTransform's scale from a start size to a target size, driven by calls to Update
 * from its owner. Online sets the transform and sizes and must come before Open, which snaps to
 * the start size and begins easing.
 */
using UnityEngine;

public class UIScale
{

    private bool ONLINE;
    private bool ACTION;

    private RectTransform Rect;

    private Vector3 V = Vector3.zero;
    private Vector3 OriginalSize = Vector3.one;
    private Vector3 TargetSize = Vector3.one;

    public void Update()
    {
        if (!ONLINE)
        {
            return;
        }

        if (ACTION && Rect != null)
        {
            // Eases over about 0.2 seconds and snaps exactly to the target once within 0.0001.
            Rect.localScale = Vector3.SmoothDamp(Rect.localScale, TargetSize, ref V, 0.2f);

            Vector3 ScaleDis = TargetSize - Rect.localScale;
            float mag = Mathf.Abs(ScaleDis.magnitude);

            if (mag <= 0.0001f)
            {
                ACTION = false;
                Rect.localScale = TargetSize;
            }
        }
    }

    public void Online(RectTransform _rect, float _begin, float _end)
    {
        ONLINE = true;
        Rect = _rect;
        OriginalSize = Vector3.one * _begin;
        TargetSize = Vector3.one * _end;
    }

    public void Open()
    {
        Rect.localScale = OriginalSize;
        ACTION = true;
    }

    public void Close()
    {
        ACTION = false;
    }

}
