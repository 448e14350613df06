/// <summary>
/// Data holder for one map area: type, land ID, position, scale and angle.
/// </summary>
public class MapAreaConfig
{
	public int type;

	public int landID;

	public float px;

	public float py;

	public float scaleX;

	public float scaleY;

	public float angle;
}
