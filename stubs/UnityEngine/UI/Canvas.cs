// Stand-in for Unity's Canvas and Font: the sorting order kept; no glyphs are made.
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
	}

	public class Font : Object
	{
		public void RequestCharactersInTexture(string characters, int size)
		{
		}
	}
}
