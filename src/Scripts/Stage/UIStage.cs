/// <summary>
/// Stage for the UI scene: Preload reports COMPLETE at once, Show opens the login panel, and Hide,
/// which Dispose also calls, closes it.
/// </summary>
public class UIStage : BaseStage
{
    public UIStage()
    {
        _sceneName = "UI";
    }

    public override void Preload()
    {
        DispatchEvent(BaseEvent.COMPLETE);
    }

    public override void Show()
    {
        base.Show();
        ModuleManager.Show(ModuleType.LOGIN_PANEL);
    }

    public override void Hide()
    {
        base.Hide();
        ModuleManager.Hide(ModuleType.LOGIN_PANEL);
    }

    public override EnumStageType GetSType()
    {
        return EnumStageType.UI;
    }
}
