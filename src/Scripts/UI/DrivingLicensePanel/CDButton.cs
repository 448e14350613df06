using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

/// <summary>
/// A Button that ignores clicks for CD milliseconds after each accepted click, with SetTimeout
/// ending the cooldown; a CD of 0 lets every click through.
/// </summary>
public class CDButton : Button
{
    public uint CD = 0;
    private bool inCD = false;

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (!inCD || CD == 0)
        {
            base.OnPointerClick(eventData);
            inCD = true;
            // Any pending timeout is cleared before a new one starts, so only one is ever queued.
            SetTimeout.Clear(OnCdTimeOut);
            SetTimeout.Start(OnCdTimeOut, (float)CD * 0.001f, true);
            OnCDBegain();
        }
    }

    public void OnCDBegain()
    {

    }

    public void OnCDEnd()
    {

    }

    private void OnCdTimeOut()
    {
        SetTimeout.Clear(OnCdTimeOut);
        inCD = false;
        OnCDEnd();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Clearing the timeout here stops OnCdTimeOut from being called after the button is gone.
        SetTimeout.Clear(OnCdTimeOut);
    }
}
