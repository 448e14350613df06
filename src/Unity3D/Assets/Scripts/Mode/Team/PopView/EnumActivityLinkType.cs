/// <summary>
/// Activity link kinds; only Team, valued 1, is defined.
/// </summary>
public enum EnumActivityLinkType
{
    Team = 1,
}
