/*
 * Module panel whose close button hides it, wired once during initialization.
 */
using UnityEngine.UI;

public class GameGuidePanel : AppModule
{
    protected override void OnInit()
    {
        base.OnInit();
        transform.FindChild("CloseBtn").GetComponent<Button>().onClick.AddListener(Hide);
    }
}
