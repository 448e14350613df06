/// <summary>
/// Integer ids for the map kinds, numbered from zero in declaration order.
/// </summary>
public class MapType
{
	public static readonly int JUNGLE=0;  
	
	public static readonly int SEA = 1;

	public static readonly int SKY = 2;
	
	public static readonly int MIX = 3;
	
	public static readonly int INSECT = 4;
	
	public static readonly int SPACE_SURVIVAL = 5;
}
