/// <summary>
/// Per-level record. belongMapType looks up mapid in GameConfig and returns that battle entry's
/// mapType, or 0 when no entry exists.
/// </summary>
public class LevelDef
{
	public uint id;

	public uint upgradeExp;

	public string name;

	public uint protectLevel;

	public int layer;

	public string tips;

	public string[] FoodIcon;

	public uint hp;

	public uint level;

	public uint type;

	public uint mapid;

	public int belongMapType
	{
		get
		{
			int result = 0;
			BattleDef battleDef = GameConfig.GetBattleDef(mapid);
			if (battleDef != null)
			{
				result = battleDef.mapType;
			}
			return result;
		}
	}
}
