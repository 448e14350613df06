/*
 * Owns the single current stage and switches among UI, guide and battle stages. ShowAndCallBack
 * disposes the old stage, builds the new one, and runs Init then Preload. The stage's COMPLETE
 * event then reaches OnStageLoaded, which ends the switch, shows and starts the stage, and runs
 * the optional callback once. While IsSwitching is true, Update and FixedUpdate skip the stage.
 */
using System;

public static class StageManager
{
    private static BaseStage _currentStage;
    private static bool _isSwitching;
    private static Action _onShown;

    public static BaseStage CurrentStage
    {
        get { return _currentStage; }
    }

    public static bool IsSwitching
    {
        get { return _isSwitching; }
    }

    public static void Show(EnumStageType type)
    {
        ShowAndCallBack(type, null);
    }

    public static void ShowAndCallBack(EnumStageType type, Action onShown)
    {
        if (_currentStage != null)
        {
            _currentStage.RemoveEventListener(BaseEvent.COMPLETE, OnStageLoaded);
            _currentStage.Dispose();
            // as a scene load does, the panels of the stage left go
            ModuleManager.DestroyAll();
        }
        _isSwitching = true;
        _onShown = onShown;
        // Any type other than UI or GUIDE yields a BattleStage.
        _currentStage = type == EnumStageType.UI ? new UIStage() : type == EnumStageType.GUIDE ? new GuideSatge() : new BattleStage();
        // Attached before Preload, so a stage that completes at once is still caught.
        _currentStage.AddEventListener(BaseEvent.COMPLETE, OnStageLoaded);
        _currentStage.Init();
        _currentStage.Preload();
    }

    private static void OnStageLoaded(BaseEvent evt)
    {
        _currentStage.RemoveEventListener(BaseEvent.COMPLETE, OnStageLoaded);
        _isSwitching = false;
        _currentStage.Show();
        _currentStage.Start();
        if (_onShown != null)
        {
            // Cleared before it runs, so a nested ShowAndCallBack keeps its own callback.
            Action onShown = _onShown;
            _onShown = null;
            onShown();
        }
    }

    public static void Update()
    {
        if (_currentStage != null && !_isSwitching)
        {
            _currentStage.Update();
        }
    }

    public static void FixedUpdate()
    {
        if (_currentStage != null && !_isSwitching)
        {
            _currentStage.FixedUpdate();
        }
    }
}
