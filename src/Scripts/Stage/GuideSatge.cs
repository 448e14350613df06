/*
 * Runs the tutorial stage. Init sets up pets and fills the guide manager with a player, an enemy
 * and food. Preload loads the battle UI asynchronously and dispatches COMPLETE once the joystick,
 * the buttons and the mouse hooks are wired. Each Update steps the guide, APEngine and the pets,
 * then calls OnStep once whenever GuideManager.Step has changed. Dispose unhooks the input
 * delegates and clears pending timeouts, the managers, APEngine and the layers.
 */
using Physics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GuideSatge : BaseStage
{
    public const int STAGE_SIZE = 20;

    private Transform _mainUI;
    private HRYJoyStick _joyStick;
    private GameObject _speedUpBtn;
    private GameObject _skillBtn;
    private GameObject _skillBtn2;
    /// <summary>
    /// The step that OnStep last handled; Update compares GuideManager.Step against it so that each
    /// change is acted on only once.
    /// </summary>
    private GuideStep _step;

    public GuideSatge()
    {
        _sceneName = "Guide";
    }

    public override void Init()
    {
        base.Init();
        PetManager.Init();
        GuideManager.Setup();
        GuideManager.Add(new GuidePlayer());
        GuideManager.Add(new GuideEnemy());
        GuideManager.Add(new GuideFood());
        GuideManager.Init();
    }

    public override void Preload()
    {
        ResourceManager.GetResource(AssetPathUtil.GetUI("BattleUI"), OnGetMainUI);
    }

    private void OnGetMainUI(object content)
    {
        _mainUI = GameObject.Instantiate(content as GameObject).transform;

        // Pointer down and drag both steer the player by the joystick direction; release stops it
        // and, during MOVE, advances the guide.
        _joyStick = _mainUI.FindChild("Joystick").gameObject.AddComponent<HRYJoyStick>();
        _joyStick.Online();
        _joyStick.PointerDown.AddListener(OnChangeDir);
        _joyStick.Drag.AddListener(OnChangeDir);
        _joyStick.PointerUp.AddListener(OnStopChangeDir);

        _speedUpBtn = _mainUI.FindChild("SpeedUpBtn").gameObject;
        EventTriggerHandler.Get(_speedUpBtn).onPointerDown += OnSpeedUp;
        EventTriggerHandler.Get(_speedUpBtn).onPointerUp += OnSpeedRevert;
        // The buttons start hidden; OnStep reveals each one at its step.
        _speedUpBtn.SetActive(false);

        _skillBtn = _mainUI.FindChild("SkillBtn").gameObject;
        EventTriggerHandler.Get(_skillBtn).onPointerDown += OnSkill;
        _skillBtn.SetActive(false);

        //辅助技能: 只给出刚用过的香蕉皮(Select1)
        _skillBtn2 = _mainUI.FindChild("SkillBtn2").gameObject;
        _mainUI.FindChild("SkillBtn2/Select1").GetComponent<Button>().onClick.AddListener(OnSelectSkill);
        _skillBtn2.SetActive(false);

        // Mouse buttons reuse the button handlers with null pointer data; OnStep calls
        // OpenLeftMouse and OpenRightMouse at the steps that reveal the matching buttons.
        GuideInputManager.OnMouseDown = delegate { OnSpeedUp(null); };
        GuideInputManager.OnMouseUp = delegate { OnSpeedRevert(null); };
        GuideInputManager.OnRightMouseDown = delegate { OnSkill(null); };

        // COMPLETE is dispatched only after the async load, and Show parents _mainUI, so Show must
        // not run before this point.
        DispatchEvent(BaseEvent.COMPLETE);
    }

    public override void Show()
    {
        base.Show();
        _mainUI.SetParent(LayerManager.uiLayer, false);
    }

    public override void Start()
    {
        base.Start();
        // Advancing here starts the guide; later steps advance from timeouts and from the input
        // handlers.
        GuideManager.Next();
    }

    public override void Update()
    {
        GuideManager.Update();
        APEngine.Step();
        PetManager.Update();

        // Polling catches a step change from any source, including GuideManager itself.
        if (GuideManager.Step != _step)
        {
            _step = GuideManager.Step;
            OnStep();
        }
    }

    //各模块不处理的步骤由场景推进: 欢迎和移动后的提示按时长翻页, 按钮随步骤出现
    private void OnStep()
    {
        if (_step == GuideStep.WELCOME)
        {
            // The timeout calls Next after 2 seconds; Dispose clears it so it cannot fire after
            // the stage is left.
            SetTimeout.Start(GuideManager.Next, 2f);
        }
        else if (_step == GuideStep.FINISH_MOVE)
        {
            SetTimeout.Start(GuideManager.Next, 5f);
        }
        else if (_step == GuideStep.SHOW_SPEED_BTN)
        {
            _speedUpBtn.SetActive(true);
            GuideInputManager.OpenLeftMouse();
        }
        else if (_step == GuideStep.USE_SKILL)
        {
            _skillBtn.SetActive(true);
            GuideInputManager.OpenRightMouse();
        }
        else if (_step == GuideStep.TO_CSJ_OVER)
        {
            _skillBtn2.SetActive(true);
        }
        else if (_step == GuideStep.FINISH)
        {
            // The flag under LoginPanel.ALREADY_PLAYED is set to 1 before the stage switches to
            // the UI stage.
            PlayerPrefs.SetInt(LoginPanel.ALREADY_PLAYED, 1);
            StageManager.Show(EnumStageType.UI);
        }
    }

    private void OnChangeDir()
    {
        GuideManager.player.Move(_joyStick.DIRECTION);
    }

    private void OnStopChangeDir()
    {
        GuideManager.player.Stop();
        // Only a release during MOVE advances the guide; later releases just stop the player.
        if (GuideManager.Step == GuideStep.MOVE)
        {
            GuideManager.Next();
        }
    }

    private void OnSpeedUp(PointerEventData eventData)
    {
        GuideManager.player.SpeedUp();
    }

    private void OnSpeedRevert(PointerEventData eventData)
    {
        GuideManager.player.CancelSpeedUp();
    }

    private void OnSkill(PointerEventData eventData)
    {
        // Outside USE_SKILL the skill button does nothing.
        if (GuideManager.Step == GuideStep.USE_SKILL)
        {
            GuideManager.Next();
        }
    }

    private void OnSelectSkill()
    {
        if (GuideManager.Step == GuideStep.TO_CSJ_OVER)
        {
            // The button is hidden again, so it can advance the guide only once.
            _skillBtn2.SetActive(false);
            GuideManager.Next();
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        // Pending Next timeouts are cleared before GuideManager is cleared, so a queued page turn
        // cannot run against the emptied manager.
        SetTimeout.Clear(GuideManager.Next);
        GuideInputManager.OnMouseDown = null;
        GuideInputManager.OnMouseUp = null;
        GuideInputManager.OnRightMouseDown = null;
        GuideTip.Hide();
        GuideManager.Clear();
        APEngine.Clear();
        PetManager.Clear();
        LayerManager.ClearLayers();
        GameObject.Destroy(_mainUI.gameObject);
    }

    public override EnumStageType GetSType()
    {
        return EnumStageType.GUIDE;
    }
}
