/// <summary>
/// Holds the numeric id used for the reversal buff type.
/// </summary>
public class BuffType
{
	public static readonly uint REVERSE = 18;		//反转
}
