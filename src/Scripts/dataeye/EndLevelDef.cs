/// <summary>
/// Per-map end level and text; endText starts empty rather than null.
/// </summary>
public class EndLevelDef
{
	public uint endLevel;

	public string endText = string.Empty;
}
