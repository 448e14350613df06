/// <summary>
/// Declares the calls a guide module exposes: init, advance to next, per-frame update and dispose.
/// </summary>
public interface IGuideModule
{
    void Init();
    void Next();
    void Update();
    void Dispose();
}
