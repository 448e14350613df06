// Stand-in for Unity's Graphic: the colour and rect of a UI element; nothing is drawn, so no mesh is built.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform => transform as RectTransform;

		public virtual void SetVerticesDirty()
		{
		}

		protected virtual void OnPopulateMesh(VertexHelper toFill)
		{
		}
	}
}
