// Stand-in for the ShareSDK sign-in/share SDK: shares nothing, logs the request and answers the game's shareHandler with Success.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum PlatformType
	{
		SinaWeibo,
		QZone,
		WeChat,
		WeChatMoments,
		QQ
	}

	public enum ResponseState
	{
		Success,
		Fail,
		Cancel
	}

	public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

	public class ShareContent
	{
		internal readonly SortedDictionary<string, object> fields = new SortedDictionary<string, object>();

		public void SetText(string text) { fields["text"] = text; }
		public void SetTitle(string title) { fields["title"] = title; }
		public void SetUrl(string url) { fields["url"] = url; }
		public void SetComment(string comment) { fields["comment"] = comment; }
		public void SetImagePath(string imagePath) { fields["imagePath"] = imagePath; }
		public void SetImageUrl(string imageUrl) { fields["imageUrl"] = imageUrl; }
		public void SetShareType(int type) { fields["shareType"] = type; }
	}

	public class ShareSDK : MonoBehaviour
	{
		private int reqID;

		public EventHandler shareHandler;

		public void ShareContent(PlatformType platform, ShareContent content)
		{
			reqID++;
			string text = "ShareSDK stand-in: share to " + platform + ":";
			foreach (var field in content.fields)
			{
				text += " " + field.Key + "=" + field.Value;
			}
			Debug.Log(text);
			if (shareHandler != null)
			{
				// The handler runs before ShareContent returns; the real SDK answers later, once
				// the native share flow ends.
				shareHandler(reqID, ResponseState.Success, platform, new Hashtable());
			}
		}
	}
}
