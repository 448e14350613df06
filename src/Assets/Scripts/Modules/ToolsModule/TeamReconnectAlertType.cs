/// <summary>
/// Two values, normal and withTime, numbered 0 and 1 by declaration order.
/// </summary>
public enum TeamReconnectAlertType
{
	normal,
	withTime,
}
