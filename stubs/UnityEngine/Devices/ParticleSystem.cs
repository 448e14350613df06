// Stand-in for Unity's ParticleSystem: a plain component, no particles.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}
}
