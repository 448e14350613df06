// Stand-in for Unity's Toggle and ToggleGroup: isOn fires onValueChanged on a change; in a group, one toggle on turns the others off, and the last one on stays on.
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Toggle : Selectable, IPointerClickHandler
	{
		bool m_IsOn;
		ToggleGroup m_Group;

		public UnityEvent<bool> onValueChanged { get; set; } = new UnityEvent<bool>();

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				OnDisable();
				m_Group = value;
				if (enabled && gameObject.activeInHierarchy)
					OnEnable();
			}
		}

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value)
					return;
				m_IsOn = value;
				if (m_Group != null && m_Group.toggles.Contains(this) && (value || !m_Group.switchOff && !m_Group.toggles.Exists(t => t.m_IsOn)))
				{
					m_IsOn = true;
					m_Group.TurnOthersOff(this);
				}
				onValueChanged.Invoke(m_IsOn);
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (Usable)
				isOn = !isOn;
		}

		void OnEnable()
		{
			// on a prefab, a toggle is in the group on its parent, as the Inspector would have set it
			if (m_Group == null && gameObject.Lenient && transform.parent != null)
				m_Group = transform.parent.gameObject.Get(typeof(ToggleGroup), false) as ToggleGroup;
			if (m_Group == null || m_Group.toggles.Contains(this))
				return;
			m_Group.toggles.Add(this);
			if (m_IsOn)
				m_Group.TurnOthersOff(this);
		}

		void OnDisable()
		{
			if (m_Group != null)
				m_Group.toggles.Remove(this);
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		internal readonly List<Toggle> toggles = new List<Toggle>();
		internal bool switchOff;

		internal void TurnOthersOff(Toggle on)
		{
			foreach (var t in toggles.ToArray())
				if (t != on)
					t.isOn = false;
		}

		public void SetAllTogglesOff()
		{
			switchOff = true;
			foreach (var t in toggles.ToArray())
				t.isOn = false;
			switchOff = false;
		}
	}
}
