// Stand-in for Unity's AudioSource and AudioClip: settings kept, nothing heard.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;

		public void Play()
		{
		}
	}
}
