/// <summary>
/// Plain record holding a team id, name and avatarID.
/// </summary>
public class TeamDef
{
	public uint id;

	public string name;

	public int avatarID;
}
