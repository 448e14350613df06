// Stand-in for Unity's Behaviour: enabled, with OnEnable/OnDisable on a change.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour b)
					PlayerLoop.Sync(b);
			}
		}
	}
}
