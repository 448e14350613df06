// Stand-in for Unity's Object.
namespace UnityEngine
{
	public class Object
	{
	}
}
