/// <summary>
/// Orders relationship levels from 1 to 4; the default value 0 names no member.
/// </summary>
public enum FriendLevel
{
	Stranger = 1,
	Follow = 2,
	Fans = 3,
	Friend = 4
}
