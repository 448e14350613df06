/*
 * A small module with a close button and an image button; pressing the image button hides the
 * module and then calls PhotoSelecManager's Browser.
 */
using UnityEngine;
using UnityEngine.UI;
using Utils;

/// <summary>
/// 选择照片
/// </summary>
public class SeleccctPhotoPanel : AppModule
{
    private Button closeBtn;

    private Button imgBtn;

    protected override void OnInit()
    {

        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();

        closeBtn.onClick.AddListener(Hide);

        imgBtn = transform.FindChild("SelectImage").GetComponent<Button>();

        imgBtn.onClick.AddListener(ClickHandler);
    }

    private void ClickHandler()
    {
        this.Hide();
        PhotoSelecManager.Instance.Browser();
    }

     
    protected override void OnShow()
    {
        
    }

    protected override void OnHide()
    {
        
    }

    protected override void OnDestroy()
    {
         
    }
}
