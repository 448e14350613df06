// Stand-in for Unity's RectTransform: a size around a centred pivot; anchoredPosition is the local x/y.
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);

		/// <summary>
		/// Offsets here are the rect's edges around localPosition, ignoring anchorMin and
		/// anchorMax, which Unity measures them from.
		/// </summary>
		public Vector2 offsetMin
		{
			get { return anchoredPosition - sizeDelta / 2; }
			set { Span(value, offsetMax); }
		}

		public Vector2 offsetMax
		{
			get { return anchoredPosition + sizeDelta / 2; }
			set { Span(offsetMin, value); }
		}

		void Span(Vector2 min, Vector2 max)
		{
			sizeDelta = max - min;
			anchoredPosition = (min + max) / 2;
		}

		internal override void CopyFrom(Transform t)
		{
			base.CopyFrom(t);
			var r = (RectTransform)t;
			sizeDelta = r.sizeDelta;
			anchorMin = r.anchorMin;
			anchorMax = r.anchorMax;
		}
	}
}
