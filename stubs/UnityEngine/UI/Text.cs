// Stand-in for Unity's Text: the string kept; its preferred size a plain estimate from the characters.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		const float fontSize = 14;
		string m_Text = "";

		public bool supportRichText { get; set; } = true;

		public string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? "";
				if (m_Text == value)
					return;
				m_Text = value;
				SetVerticesDirty();
			}
		}

		// Half the font size for an ASCII character, the whole for others (CJK); the widest line.
		public float preferredWidth
		{
			get
			{
				float max = 0;
				foreach (var line in m_Text.Split('\n'))
				{
					float w = 0;
					foreach (var c in line)
						w += c < 128 ? fontSize / 2 : fontSize;
					max = Mathf.Max(max, w);
				}
				return max;
			}
		}

		public float preferredHeight => m_Text.Split('\n').Length * fontSize * 1.15f;
	}
}
