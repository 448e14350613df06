/*
 * A flag set by refresh and consumed in LateUpdate decides the mask's visibility once per frame;
 * forceClose hides it at once.
 */
using UnityEngine;

//弹窗每帧refresh保持遮罩显示，不再refresh时自动关闭
public class ShopMask : MonoBehaviour
{
    private bool _refreshed;

    public void refresh()
    {
        _refreshed = true;
        gameObject.SetActive(true);
    }

    public void forceClose()
    {
        gameObject.SetActive(false);
    }

    private void LateUpdate()
    {
        if (!_refreshed)
            gameObject.SetActive(false);
        _refreshed = false;
    }
}
