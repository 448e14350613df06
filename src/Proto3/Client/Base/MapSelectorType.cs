/// <summary>
/// Lists the selectable map kinds, numbered from 0 to 4.
/// </summary>
public enum MapSelectorType
{
	JUNGLE = 0,
	SEA = 1,
	SKY = 2,
	Mix = 3,
	INSECT = 4
}
