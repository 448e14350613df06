/// <summary>
/// Sort choices TypeA, TypeB and TypeC, numbered 0 to 2.
/// </summary>
public enum SortType1
{
    TypeA,
    TypeB,
    TypeC
}
