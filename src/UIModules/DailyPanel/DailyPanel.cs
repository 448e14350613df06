/*
 * A daily module with two toggle pages, tasks and sign-in, whose views are added as components at
 * init. OnShow picks the page from its data argument and the sign red-point flag, then applies it.
 * A static dispatcher created in OnInit lets other code raise events on the panel; for example,
 * SignEvent.ClickCloseBtn hides and destroys it. The static methods do nothing while no dispatcher
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyPanel : AppModule
{
    private Toggle taskBtn;
    private Toggle signBtn;

    private DailyTaskView dailyTaskView;
    private SignPanel signPanel;

    private Button closeBtn;

    private static EventDispatcher eEventDispatcher;

    protected override void OnInit()
    {
        // Created before the close listener below is registered through the static
        // AddEventListener, which would silently ignore the call while the dispatcher is null.
        eEventDispatcher = new EventDispatcher();

        base.OnInit();

        taskBtn = transform.FindChild("PageToggleGroup/richang_btn").GetComponent<Toggle>();
        signBtn = transform.FindChild("PageToggleGroup/qiandao_btn").GetComponent<Toggle>();

        dailyTaskView = transform.FindChild("RiChang").gameObject.AddComponent<DailyTaskView>();
        signPanel = transform.FindChild("SigninPanel").gameObject.AddComponent<SignPanel>();

        closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();

        closeBtn.onClick.AddListener(OnCloseBtnClick);

        taskBtn.onValueChanged.AddListener(OnToggleChanged);
        signBtn.onValueChanged.AddListener(OnToggleChanged);

        AddEventListener(SignEvent.ClickCloseBtn, OnClose);

        // Set after the listeners are attached, so a change of value runs OnToggleChanged.
        taskBtn.isOn = true;
        signBtn.isOn = false;
    }

    /// <summary>
    /// The default parameter lets OnShow call it directly. The argument is ignored and the toggles'
    /// state decides the page. If neither toggle is on, both views stay as they are.
    /// </summary>
    private void OnToggleChanged(bool arg0 = false)
    {
        if (taskBtn.isOn)
        {
            dailyTaskView.Show();
            signPanel.Hide();
        }
        else if (signBtn.isOn)
        {
            signPanel.Show();
            dailyTaskView.Hide();
        }

    }

    protected override void OnShow()
    {
        // Any data forces the sign page. Values above 0 also set the sibling index, so 3 moves the
        // panel to index 3 while -1 leaves it in place. Data that is not a boxed int throws at the
        // cast.
        if (data != null)
        {
            int index = (int)data;
            if (index > 0)
                SetSiblingIndex(index);

            taskBtn.isOn = false;
            signBtn.isOn = true;
        }

        if (DailyActivityModel.IsShowRedPointForSign)
        {
            taskBtn.isOn = false;
            signBtn.isOn = true;
        }

        // Called explicitly because setting isOn to its current value raises no change event.
        OnToggleChanged();

        gameObject.SetActive(true);
    }

    private void OnClose(BaseEvent evt = null)
    {
        OnCloseBtnClick();
    }

    private void OnCloseBtnClick()
    {
        Hide();
        Destroy();
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears and nulls the static dispatcher, so a later instance starts without leftover
    /// listeners and static calls do nothing until then.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (eEventDispatcher != null)
        {
            eEventDispatcher.RemoveAllEventListender();
            eEventDispatcher = null;
        }

        closeBtn.onClick.RemoveListener(OnCloseBtnClick);
        taskBtn.onValueChanged.RemoveListener(OnToggleChanged);
        signBtn.onValueChanged.RemoveListener(OnToggleChanged);
    }

    public static void AddEventListener(string type, System.Action<BaseEvent> listener)
    {
        if (eEventDispatcher != null)
        {
            eEventDispatcher.AddEventListener(type, listener);
        }
    }

    public static void RemoveEventListener(string type, System.Action<BaseEvent> listener)
    {
        if (eEventDispatcher != null)
        {
            eEventDispatcher.RemoveEventListener(type, listener);
        }
    }

    public static void DispatchEvent(string type, object eventObj = null)
    {
        if (eEventDispatcher != null)
        {
            eEventDispatcher.DispatchEvent(type, eventObj);
        }
    }
}
