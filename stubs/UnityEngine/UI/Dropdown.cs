// Stand-in for Unity's Dropdown: the chosen index kept; setting it fires onValueChanged on a change.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Dropdown : Selectable
	{
		int m_Value;

		public UnityEvent<int> onValueChanged { get; set; } = new UnityEvent<int>();

		public int value
		{
			get { return m_Value; }
			set
			{
				// Unlike Unity, never clamped.
				if (m_Value == value)
					return;
				m_Value = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
