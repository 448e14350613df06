// Stand-in for Unity's Animator: a plain component, animates nothing.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public void Play(string stateName, int layer, float normalizedTime)
		{
		}
	}
}
