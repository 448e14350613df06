// Stand-in for Unity's Vector2.
namespace UnityEngine
{
	public struct Vector2
	{
	}
}
