// Stand-in for Unity's UIBehaviour: the MonoBehaviour base of the UI widgets, with the life-cycle methods the game overrides.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake()
		{
		}

		protected virtual void Start()
		{
		}

		protected virtual void OnDestroy()
		{
		}
	}
}
