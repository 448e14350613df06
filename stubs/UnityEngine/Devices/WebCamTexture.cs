// Stand-in for Unity's WebCamTexture: one back camera, which sees View (set by the host, filling any block read from it) or darkness.
namespace UnityEngine
{
	public struct WebCamDevice
	{
		public string name { get; }
		public bool isFrontFacing { get; }
	}

	public sealed class WebCamTexture : Texture
	{
		public static Texture2D View;

		public static WebCamDevice[] devices => new WebCamDevice[1];

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
		{
			width = requestedWidth;
			height = requestedHeight;
		}

		public void Play()
		{
		}

		public void Stop()
		{
		}

		/// <summary>
		/// Unlike Unity, ignores x and y; scales all of View.
		/// </summary>
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var block = new Color[blockWidth * blockHeight];
			if (View == null)
				return block;
			Color[] seen = View.GetPixels();
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					block[j * blockWidth + i] = seen[j * View.height / blockHeight * View.width + i * View.width / blockWidth];
			return block;
		}
	}
}
