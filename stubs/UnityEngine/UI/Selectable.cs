// Stand-in for Unity's Selectable and Button: interactable kept; a click on an active, interactable button invokes onClick.
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		Graphic m_TargetGraphic;

		public bool interactable { get; set; } = true;

		// As a button made in the editor, the graphic defaults to the Image on the same object.
		public Graphic targetGraphic
		{
			get { return m_TargetGraphic != null ? m_TargetGraphic : m_TargetGraphic = GetComponent<Image>(); }
			set { m_TargetGraphic = value; }
		}

		public Image image => targetGraphic as Image;

		internal bool Usable => interactable && enabled && gameObject.activeInHierarchy;
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public UnityEvent onClick { get; set; } = new UnityEvent();

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (Usable)
				onClick.Invoke();
		}
	}
}
