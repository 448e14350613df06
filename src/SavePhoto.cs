/*
 * Writes a texture as QRCode.png into the camera folder, creating the folder if needed and
 * replacing any earlier file. It then shows a popup and passes the relative path Camera/QRCode.png
 * to an UpdataPic method on the current activity.
 */
using System.IO;
using UnityEngine;

public class SavePhoto
{
	public SavePhoto()
	{


	}

	public static void Save(Texture2D texture)
	{
        string path = "/mnt/sdcard/DCIM/Camera";
		string fileName = "QRCode.png";
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}

		string filePath = path + "/" + fileName;
        File.WriteAllBytes(filePath, texture.EncodeToPNG());
        PopManager.ShowSimpleItem("保存成功",POP_TYPE.FLOAT,1.5f);

		AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = jo.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("UpdataPic",new object[]{"Camera/"+fileName});
	}
}
