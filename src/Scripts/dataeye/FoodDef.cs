/// <summary>
/// Food item record; hasExp is true whenever exp is non-zero.
/// </summary>
public class FoodDef
{
	public int id;

	public string name;

	public uint hp;

	public int type;

	public uint exp;

	public bool hasExp
	{
		get
		{
			return exp != 0;
		}
	}
}
