/*
 * Keeps a lowercase set of banned words read from one XML attribute, and checks or masks user text
 * against it. Parse must run before either check. Both checks remove '|' and match
 * case-insensitively by substring.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using UnityEngine;

public class DirtyWordConfig
{
	private static Dictionary<string, string> _dictionary;

	public static void Parse(XmlNode node)
	{
		// Each Parse replaces the whole set. The name attribute holds words joined by '|'; empty
		// pieces and repeated words are skipped.
		_dictionary = new Dictionary<string, string>();
		string attribute = (node as XmlElement).GetAttribute("name");
		string[] array = attribute.Split('|');
		foreach (string text in array)
		{
			if (string.IsNullOrEmpty(text))
			{
				continue;
			}
			string text2 = text.ToLower();
			if (!_dictionary.ContainsKey(text2))
			{
				_dictionary.Add(text2, text2);
			}
		}
	}

	public static bool CheckIsDirtyWord(string word)
	{
		if (string.IsNullOrEmpty(word))
		{
			return false;
		}
		// Removing pipes lets a word split by '|' still match; for example "b|ad" becomes "bad".
		word = word.Trim('|');
		word = word.Replace("|", string.Empty);
		if (!string.IsNullOrEmpty(word))
		{
			word = word.ToLower();
			if (_dictionary.ContainsKey(word))
			{
				return true;
			}
			foreach (string value in _dictionary.Values)
			{
				if (word.Contains(value))
				{
					return true;
				}
			}
		}
		return false;
	}

	public static string RepleaseDirtyWorld(string word)
	{
		string text = word;
		if (string.IsNullOrEmpty(word))
		{
			return word;
		}
		word = word.Trim('|');
		word = word.Replace("|", string.Empty);
		if (!string.IsNullOrEmpty(word))
		{
			// Replacement runs on the pipe-stripped text in its original case, and each banned
			// word becomes a single "*". When nothing matches, the untouched input is returned,
			// pipes included.
			string stripped = word;
			word = word.ToLower();
			foreach (string value in _dictionary.Values)
			{
				if (word.Contains(value))
				{
					stripped = Regex.Replace(stripped, Regex.Escape(value), "*", RegexOptions.IgnoreCase);
					text = stripped;
				}
			}
		}
		return text;
	}
}
