/// <summary>
/// Stage kinds a BaseStage reports through GetSType, numbered 0 to 4.
/// </summary>
public enum EnumStageType
{
    UI,
    BATTLE,
    LIMIT_BATTLE,
    TEAM_BATTLE,
    GUIDE,
}
