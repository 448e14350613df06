/// <summary>
/// Filter choices All, Type1 and Type2, numbered 0 to 2.
/// </summary>
public enum FilterType
{
    All,
    Type1,
    Type2
}
