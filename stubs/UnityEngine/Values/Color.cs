// Stand-in for Unity's Color.
namespace UnityEngine
{
	public struct Color
	{
	}
}
