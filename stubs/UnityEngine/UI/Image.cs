// Stand-in for Unity's Image and RawImage: sprite, texture and fill kept.
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		float m_FillAmount = 1;

		public Sprite sprite { get; set; }

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		public void SetNativeSize()
		{
			// Unity sizes by sprite.rect instead.
			if (sprite != null && sprite.texture != null)
				rectTransform.sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);
		}
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
	}
}
