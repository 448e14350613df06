// Stand-in for Unity's LayoutElement and layout groups: their sizes and spacings kept; nothing is laid out.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class LayoutElement : UIBehaviour
	{
		public float minHeight { get; set; } = -1;
		public float preferredHeight { get; set; } = -1;
	}

	public class VerticalLayoutGroup : UIBehaviour
	{
		public float spacing { get; set; }
	}

	public class GridLayoutGroup : UIBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset(0, 0, 0, 0);
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
		public Vector2 spacing { get; set; }
	}
}
