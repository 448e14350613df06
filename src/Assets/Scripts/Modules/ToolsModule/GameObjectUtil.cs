/*
 * Parenting helpers that keep local transforms and copy the parent's layer, plus a scale setter.
 */
using UnityEngine;

public static class GameObjectUtil
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.SetParent(parent.transform, false);
		// Only the root takes the parent's layer; its children keep theirs.
		go.layer = parent.layer;
		return go;
	}

	public static void AddChild(Transform parent, Transform child)
	{
		child.SetParent(parent, false);
		child.gameObject.layer = parent.gameObject.layer;
	}

	public static void SetScale(Transform transform, float x, float y, float z)
	{
		transform.localScale = new Vector3(x, y, z);
	}
}
