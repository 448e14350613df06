public abstract class BaseStage : EventDispatcher
{
    protected string _sceneName;

    public virtual void Init()
    {
    }

    public virtual void Preload()
    {
    }

    public virtual void Show()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
    }

    public virtual void Hide()
    {
    }

    public virtual void Dispose()
    {
        Hide();
    }

    public abstract EnumStageType GetSType();
}
