/// <summary>
/// Two values, TypeA and TypeB, numbered 0 and 1.
/// </summary>
public enum SortType3
{
    TypeA,
    TypeB
}
