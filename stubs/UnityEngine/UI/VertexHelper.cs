// Stand-in for Unity's VertexHelper and UIVertex: a list of vertices a mesh effect can read and rewrite.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
	}
}

namespace UnityEngine.UI
{
	public class VertexHelper
	{
		readonly List<UIVertex> verts = new List<UIVertex>();

		public int currentVertCount => verts.Count;

		public void PopulateUIVertex(ref UIVertex vertex, int i)
		{
			vertex = verts[i];
		}

		public void SetUIVertex(UIVertex vertex, int i)
		{
			verts[i] = vertex;
		}
	}
}
