// Stand-in for Unity's PointerEventData: where a touch is and where it began, set by whoever sends the touch.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position { get; set; }
		public Vector2 pressPosition { get; set; }
	}
}
