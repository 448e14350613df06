// Stand-in for Unity's Quaternion.
namespace UnityEngine
{
	public struct Quaternion
	{
	}
}
