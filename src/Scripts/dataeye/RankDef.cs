/// <summary>
/// Plain record of score and rank bounds together with itemID and num.
/// </summary>
public class RankDef
{
	public uint id;

	public uint scoreStart;

	public uint scoreEnd;

	public uint rankStart;

	public uint rankEnd;

	public uint itemID;

	public uint num;
}
