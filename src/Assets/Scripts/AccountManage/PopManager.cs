/*
 * Shows a message as a text object under the top UI layer and destroys it after the given number
 * of seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public static class PopManager
{
	public static void ShowSimpleItem(string msg, POP_TYPE type = POP_TYPE.NORMAL, float time = 1.5f)
	{
		GameObject go = new GameObject("PopItem");
		go.transform.SetParent(LayerManager.topUILayer, false);
		go.AddComponent<Text>().text = msg;
		Object.Destroy(go, time);
	}
}
