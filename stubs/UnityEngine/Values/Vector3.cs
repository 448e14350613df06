// Stand-in for Unity's Vector3.
namespace UnityEngine
{
	public struct Vector3
	{
	}
}
