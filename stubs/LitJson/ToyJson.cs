// Stand-in for the toyJson library: only its namespace, which DeathUI imports and uses nothing from.
namespace toyJson
{
	internal static class ToyJson
	{
	}
}
