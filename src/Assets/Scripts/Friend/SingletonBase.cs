/// <summary>
/// Lazily creates one shared T on first Ins or Instance access; the base class also gives T event
/// dispatching.
/// </summary>
public class SingletonBase<T> : EventDispatcher where T : class, new()
{
    private static T _ins;

    public static T Ins
    {
        get
        {
            if (_ins == null)
                _ins = new T();
            return _ins;
        }
    }

    public static T Instance
    {
        get { return Ins; }
    }
}
