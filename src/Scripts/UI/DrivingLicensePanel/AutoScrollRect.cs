/*
 * A ScrollRect that records whether the user has dragged it and tells each content child whether
 * it lies inside the viewport. isManualScrolled becomes true when a drag starts and false whenever
 * code sets verticalNormalizedPosition through this class. isScrollToEnd reports being within 0.1
 * of the bottom. Each frame, every child must have a LayoutElement and an IMessageCell; it gets
 * OnShow when its vertical span overlaps the viewport and OnHide otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AutoScrollRect : ScrollRect
{
    public bool isManualScrolled = false;


    public bool isScrollToEnd
    {
        get
        {
            return Mathf.Abs(verticalNormalizedPosition) <= 0.1;
        }
    }

    /// <summary>
    /// Because this is declared with new, it hides the base property only when called through an
    /// AutoScrollRect reference; setting it through a ScrollRect reference does not reset the flag.
    /// </summary>
    public new float verticalNormalizedPosition
    {
        get
        {
            return base.verticalNormalizedPosition;
        }
        set
        {
            base.verticalNormalizedPosition = value;
            isManualScrolled = false;
        }
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);

    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        isManualScrolled = true;
    }

    public override void OnDrag(PointerEventData eventData)
    {
        base.OnDrag(eventData);
    }

    protected void Update()
    {
        UpdateViewportStatus();
    }

    private void UpdateViewportStatus()
    {
        for (int i = 0; i < content.childCount; i++)
        {
            Transform child = content.GetChild(i);
            LayoutElement layoutElement = child.GetComponent<LayoutElement>();
            if (layoutElement == null)
            {
                Debug.LogError("必须添加LayoutElement");
                continue;
            }
            IMessageCell scrollCell = child.GetComponent<IMessageCell>();
            if (scrollCell == null)
            {
                Debug.LogError("必须继承IMessageCell");
                continue;
            }
            // A child is shown when its bottom is above the viewport top and its top is above the
            // viewport bottom. With content at y 300 and a viewport 400 high, a child at y -350
            // and 100 high is shown (-450 < -300 and -350 > -700), while one at y -100 is hidden
            // (-200 is not below -300).
            if (child.localPosition.y - layoutElement.preferredHeight < -content.localPosition.y
                    && child.localPosition.y > -content.localPosition.y - viewport.rect.height)
            {
                scrollCell.OnShow();
            }
            else
            {
                scrollCell.OnHide();
            }
        }
    }
}
