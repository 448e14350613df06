/*
 * Base class for game stages. Init replaces one scene object that all stages share: it destroys
 * the previous one, then instantiates the Resources prefab Scene/_sceneName if it exists. The
 * other lifecycle hooks are empty virtuals, and Dispose calls Hide.
 */
using UnityEngine;

public abstract class BaseStage : EventDispatcher
{
    protected string _sceneName;
    private static GameObject _scene;

    public virtual void Init()
    {
        if (_scene != null)
        {
            Object.Destroy(_scene);
            _scene = null;
        }
        GameObject scene = Resources.Load<GameObject>("Scene/" + _sceneName);
        if (scene != null)
        {
            _scene = Object.Instantiate(scene);
            _scene.name = _sceneName;
        }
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
