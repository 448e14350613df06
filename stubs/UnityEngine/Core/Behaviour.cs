// Stand-in for Unity's Behaviour.
namespace UnityEngine
{
	public class Behaviour : Component
	{
	}
}
