/// <summary>
/// Named sorting levels for effects, in the order lower, default, higher.
/// </summary>
public class EffectLayer
{
	public static readonly int LOWER = -1;
	
	public static readonly int DEFAULT = 0;			//默认
	
	public static readonly int HIGHER = 9;			//愤怒
}
