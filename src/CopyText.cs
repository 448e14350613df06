/*
 * Passes a string to a PasteBoard method on the current Unity Android activity, then shows a
 * floating popup for 1.5 seconds.
 */
using UnityEngine;

public class CopyText
{
	public CopyText()
	{
		
		
	}
	
	public static void Copy(string str)
	{
		AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = jo.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("PasteBoard",new object[]{str});
		PopManager.ShowSimpleItem("复制成功",POP_TYPE.FLOAT,1.5f);
	} 
}
