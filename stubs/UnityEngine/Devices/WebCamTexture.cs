// Stand-in for Unity's WebCamTexture: the device has no cameras; a texture made anyway gives blank pixels.
namespace UnityEngine
{
	public struct WebCamDevice
	{
		public string name { get; }
		public bool isFrontFacing { get; }
	}

	public sealed class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices => new WebCamDevice[0];

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
		{
			width = requestedWidth;
			height = requestedHeight;
		}

		public void Play()
		{
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) => new Color[blockWidth * blockHeight];
	}
}
