/// <summary>
/// Pairs two icon names with the money ids 2001 and 2002.
/// </summary>
public enum DayRewardMoneyEnum
{
    moguicon = 2001,
    jiangguoicon = 2002,
}
