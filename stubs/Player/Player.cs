// Stand-in for the Unity player: it makes the first scene, runs the frame loop and turns typed commands into a person's actions.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player
{
	public Player(string serverPort = null, bool guide = false)
	{
		PlayerLoop.Reset();
		GameObject main = new GameObject("Main");
		main.AddComponent<Initiator>();
		if (serverPort != null)
		{
			// every address of the settings moves to the given port
			Initiator settings = Initiator.instance;
			string from = ":" + settings.serverPort + "/", to = ":" + serverPort + "/";
			settings.cdnUrl = settings.cdnUrl.Replace(from, to);
			settings.PhotoCndUrl = settings.PhotoCndUrl.Replace(from, to);
			settings.PhotoServerAddress = (settings.PhotoServerAddress + "/").Replace(from, to).TrimEnd('/');
			settings.surveyUrl = (settings.surveyUrl + "/").Replace(from, to).TrimEnd('/');
			settings.serverPort = serverPort;
		}
		main.AddComponent<ShareSDK>();
		main.AddComponent<MainEntry>().IsGuide = guide;
	}

	public string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 3);
		string path = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "tick":
				Tick(words.Length > 1 ? int.Parse(words[1]) : 1);
				return "";
			case "click":
				Click(Find(path));
				return "";
			case "type":
				// a PATH with spaces is written in quotes
				string[] typed = path.StartsWith("\"") ? path.Substring(1).Split('"', 2) : path.Split(' ', 2);
				Type(Find(typed[0]), typed.Length > 1 ? typed[1].Trim() : "");
				return "";
			case "press":
				// pointer down on PATH, moved by DX DY when given, and held until "release"
				Press(words.Length > 2 ? words[1] : path, words.Length > 2 ? words[2] : "");
				return "";
			case "release":
				Release(Find(path));
				return "";
			case "drag":
				Press(words[1], words[2]);
				Tick(4);
				Release(Find(words[1]));
				return "";
			case "toggle":
				Toggle toggle = Only<Toggle>(Find(path));
				toggle.isOn = !toggle.isOn;
				return "";
			case "pick":
				Only<Dropdown>(Find(words[1])).value = int.Parse(words[2]);
				return "";
			case "gps":
				SingletonBase<GPSInfo>.Ins.Save(words.Length > 1 ? words[1] : "");
				return "";
			case "scan":
				SingletonBase<QRCodeScan>.Ins.Save("1|" + (words.Length > 1 ? words[1] : ""));
				return "";
			case "camera":
				// the picture FILE held in front of the phone's back camera; none takes it away
				Texture2D picture = null;
				if (path.Length > 0)
				{
					picture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
					picture.LoadImage(File.ReadAllBytes(path));
				}
				WebCamTexture.View = picture;
				return "";
			case "photo":
				PhotoSelecManager.Instance.OnSelectPhoto(path);
				return "";
			case "shake":
				Input.acceleration = new Vector3(3, 0, 0);
				Tick(2);
				Input.acceleration = Vector3.zero;
				return "";
			case "tree":
				StringBuilder text = new StringBuilder();
				if (words.Length > 1)
				{
					Tree(Find(path), 0, text);
				}
				else
				{
					foreach (GameObject root in PlayerLoop.Roots)
					{
						Tree(root, 0, text);
					}
				}
				return text.ToString();
			default:
				return "unknown command: " + words[0];
		}
	}

	// A frame waits a little, as a real one would, so that socket replies arrive between frames.
	public void Tick(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			PlayerLoop.Frame();
			Thread.Sleep(2);
		}
	}

	public GameObject Find(string path)
	{
		string[] names = path.Trim('/').Split('/');
		foreach (GameObject root in PlayerLoop.Roots)
		{
			if (root.name != names[0] || !root.activeSelf)
			{
				continue;
			}
			Transform node = root.transform;
			for (int i = 1; i < names.Length && node != null; i++)
			{
				node = Child(node, names[i]);
			}
			if (node != null)
			{
				return node.gameObject;
			}
		}
		throw new ArgumentException("no active object at " + path);
	}

	// "Name#N" is the N-th active child of that name
	static Transform Child(Transform parent, string name)
	{
		int at = name.LastIndexOf('#'), n;
		if (at > 0 && int.TryParse(name.Substring(at + 1), out n))
		{
			name = name.Substring(0, at);
		}
		else
		{
			n = 1;
		}
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name && child.gameObject.activeSelf && --n == 0)
			{
				return child;
			}
		}
		return null;
	}

	static T Only<T>(GameObject node)
	{
		T[] found = node.GetComponents<T>();
		return found.Length > 0 ? found[0] : default(T);
	}

	// a touch passes by an object whose graphic takes no rays
	static bool TakesRays(GameObject target)
	{
		Graphic graphic = Only<Graphic>(target);
		return graphic == null || graphic.raycastTarget;
	}

	/// <summary>
	/// A click goes only to handlers on the target itself, with down, up and click sent back to
	/// back. Unity's event system gives each event to the nearest ancestor that handles it, and
	/// sends click only when release falls on the pressed object.
	/// </summary>
	static void Click(GameObject target)
	{
		if (!TakesRays(target))
		{
			return;
		}
		PointerEventData touch = new PointerEventData();
		foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
		{
			handler.OnPointerDown(touch);
		}
		foreach (IPointerUpHandler handler in target.GetComponents<IPointerUpHandler>())
		{
			handler.OnPointerUp(touch);
		}
		foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
		{
			handler.OnPointerClick(touch);
		}
	}

	PointerEventData _held;

	/// <summary>
	/// Begin-drag and drag are sent at once whenever an offset is given, even 0 0. Unity begins a
	/// drag only after the pointer moves past the event system's drag threshold.
	/// </summary>
	void Press(string path, string by)
	{
		GameObject target = Find(path);
		if (!TakesRays(target))
		{
			return;
		}
		Vector2 at = target.transform.position;
		_held = new PointerEventData { position = at, pressPosition = at };
		foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
		{
			handler.OnPointerDown(_held);
		}
		string[] d = by.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (d.Length == 2)
		{
			_held.position = at + new Vector2(float.Parse(d[0]), float.Parse(d[1]));
			foreach (IBeginDragHandler handler in target.GetComponents<IBeginDragHandler>())
			{
				handler.OnBeginDrag(_held);
			}
			foreach (IDragHandler handler in target.GetComponents<IDragHandler>())
			{
				handler.OnDrag(_held);
			}
		}
	}

	/// <summary>
	/// End-drag is sent before pointer-up here; Unity's input module sends pointer-up first.
	/// </summary>
	void Release(GameObject target)
	{
		PointerEventData touch = _held ?? new PointerEventData();
		_held = null;
		foreach (IEndDragHandler handler in target.GetComponents<IEndDragHandler>())
		{
			handler.OnEndDrag(touch);
		}
		foreach (IPointerUpHandler handler in target.GetComponents<IPointerUpHandler>())
		{
			handler.OnPointerUp(touch);
		}
	}

	static void Type(GameObject target, string text)
	{
		InputField input = Only<InputField>(target);
		input.text = text;
		input.onEndEdit.Invoke(text);
	}

	static void Tree(GameObject node, int depth, StringBuilder text)
	{
		if (!node.activeSelf)
		{
			return;
		}
		text.Append(' ', depth * 2).Append(node.name);
		Text label = Only<Text>(node);
		if (label != null)
		{
			text.Append(" \"").Append(label.text).Append('"');
		}
		Toggle toggle = Only<Toggle>(node);
		if (toggle != null)
		{
			text.Append(toggle.isOn ? " [on]" : " [off]");
		}
		InputField input = Only<InputField>(node);
		if (input != null)
		{
			text.Append(" <").Append(input.text).Append('>');
		}
		// where an object drawn in the scene stands on the map
		if (Only<Renderer>(node) != null)
		{
			Vector3 at = node.transform.position;
			text.Append(string.Format(CultureInfo.InvariantCulture, " @({0:0.00}, {1:0.00})", at.x, at.y));
		}
		text.AppendLine();
		for (int i = 0; i < node.transform.childCount; i++)
		{
			Tree(node.transform.GetChild(i).gameObject, depth + 1, text);
		}
	}
}
