// Stand-in for the Unity player: it makes the first scene, runs the frame loop and turns typed commands into a person's actions.
using System;
using System.Text;
using System.Threading;
using cn.sharesdk.unity3d;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player
{
	public Player(string serverPort = null)
	{
		PlayerLoop.Reset();
		GameObject main = new GameObject("Main");
		main.AddComponent<Initiator>();
		if (serverPort != null)
		{
			Initiator.instance.serverPort = serverPort;
		}
		main.AddComponent<ShareSDK>();
		main.AddComponent<MainEntry>();
	}

	public string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 3);
		switch (words[0])
		{
			case "tick":
				Tick(words.Length > 1 ? int.Parse(words[1]) : 1);
				return "";
			case "click":
				Click(Find(words[1]));
				return "";
			case "type":
				Type(Find(words[1]), words.Length > 2 ? words[2] : "");
				return "";
			case "toggle":
				Toggle toggle = Only<Toggle>(Find(words[1]));
				toggle.isOn = !toggle.isOn;
				return "";
			case "tree":
				StringBuilder text = new StringBuilder();
				if (words.Length > 1)
				{
					Tree(Find(words[1]), 0, text);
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

	static Transform Child(Transform parent, string name)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name && child.gameObject.activeSelf)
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

	static void Click(GameObject target)
	{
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
		text.AppendLine();
		for (int i = 0; i < node.transform.childCount; i++)
		{
			Tree(node.transform.GetChild(i).gameObject, depth + 1, text);
		}
	}
}
