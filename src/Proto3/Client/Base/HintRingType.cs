/// <summary>
/// Ids for the hint ring kinds: the player's own, lower, same and higher.
/// </summary>
public class HintRingType
{
	public static readonly uint SELF=0;  
	
	public static readonly uint LOW = 1;

	public static readonly uint SAME = 2;

	public static readonly uint HIGH = 3;
}
