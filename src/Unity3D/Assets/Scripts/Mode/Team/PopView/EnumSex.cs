/// <summary>
/// Two sex values: 女 is 0 and 男 is 1.
/// </summary>
public enum EnumSex
{
    女 = 0,
    男 = 1,
}
