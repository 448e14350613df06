/// <summary>
/// Values run from 2 to 6, so default(RedPointType), which is 0, names no member.
/// </summary>
public enum RedPointType
{
	sign = 2,
	foot = 3,
	activity = 4,
	ticket = 5,
	daily = 6,
}
