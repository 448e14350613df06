/// <summary>
/// Three values, TypeA to TypeC, numbered 0 to 2 by declaration order.
/// </summary>
public enum SortType2
{
    TypeA,
    TypeB,
    TypeC
}
