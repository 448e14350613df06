// Stand-in for Unity's Collider2D: a plain component, no physics.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}
}
