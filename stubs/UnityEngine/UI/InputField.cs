// Stand-in for Unity's InputField: text kept; setting it fires onValueChanged on a change; onEndEdit is fired by whoever types.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		string m_Text = "";

		public UnityEvent<string> onValueChanged { get; set; } = new UnityEvent<string>();
		public UnityEvent<string> onEndEdit { get; set; } = new UnityEvent<string>();

		public string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? "";
				if (m_Text == value)
					return;
				m_Text = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
