// Stand-in for Unity's LayerMask: layer names to numbers (built-in layers, others numbered from 8 as first named).
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

		public static int NameToLayer(string layerName)
		{
			int i = names.IndexOf(layerName);
			if (i < 0 && !string.IsNullOrEmpty(layerName) && names.Count < 32)
			{
				names.Add(layerName);
				i = names.Count - 1;
			}
			return i;
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				int i = NameToLayer(n);
				if (i >= 0)
					mask |= 1 << i;
			}
			return mask;
		}
	}
}
