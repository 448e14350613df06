/*
 * Holds localized strings for each key, with one property per language, loaded from XML. Parse
 * records the root node's language attribute and builds one instance per child element. Value then
 * picks the property with that name through reflection, so the attribute must equal a property
 * name exactly. When no property matches, Value falls back to English.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

public class LanguageConfig
{
	public static readonly string urlKey = "LanguageConfig";

	private static Dictionary<string, LanguageConfig> Dictionary;

	private static string LANGUAGE_NAME;

	public string Key { get; set; }

	public string Chinese { get; set; }

	public string TChinese { get; set; }

	public string English { get; set; }

	public string French { get; set; }

	public string German { get; set; }

	public string Japanese { get; set; }

	public string Korean { get; set; }

	public string Italian { get; set; }

	public string Russian { get; set; }

	public string Arabic { get; set; }

	public string Portuguese { get; set; }

	public string Thai { get; set; }

	public string Turkish { get; set; }

	public string Spanish { get; set; }

	public string Indonesian { get; set; }

	public string Vietnamese { get; set; }

	public string Value
	{
		get
		{
			// Example: language "French" reads the French property, while an unknown name such as
			// "fr" returns English.
			PropertyInfo property = GetType().GetProperty(LANGUAGE_NAME);
			if (property == null)
			{
				return English;
			}
			return property.GetValue(this, null).ToString();
		}
	}


	public static void Parse(XmlNode node)
	{
		// Parse always creates a new table, so a null node leaves it empty rather than null.
		Dictionary = new Dictionary<string, LanguageConfig>();
		if (node == null)
		{
			return;
		}
		LANGUAGE_NAME = node.Attributes?["language"]?.Value;
		XmlNodeList childNodes = node.ChildNodes;
		if (childNodes != null && childNodes.Count > 0)
		{
			// The foreach casts each child to XmlElement, so the root must contain only elements.
			foreach (XmlElement item in childNodes)
			{
				LanguageConfig languageConfig = new LanguageConfig();
				// Missing attributes become empty strings through GetAttribute.
				languageConfig.Key = item.GetAttribute("Key");
				languageConfig.Chinese = item.GetAttribute("Chinese");
				languageConfig.TChinese = item.GetAttribute("TChinese");
				languageConfig.English = item.GetAttribute("English");
				languageConfig.French = item.GetAttribute("French");
				languageConfig.German = item.GetAttribute("German");
				languageConfig.Japanese = item.GetAttribute("Japanese");
				languageConfig.Korean = item.GetAttribute("Korean");
				languageConfig.Italian = item.GetAttribute("Italian");
				languageConfig.Russian = item.GetAttribute("Russian");
				languageConfig.Arabic = item.GetAttribute("Arabic");
				languageConfig.Portuguese = item.GetAttribute("Portuguese");
				languageConfig.Thai = item.GetAttribute("Thai");
				languageConfig.Turkish = item.GetAttribute("Turkish");
				languageConfig.Spanish = item.GetAttribute("Spanish");
				languageConfig.Indonesian = item.GetAttribute("Indonesian");
				languageConfig.Vietnamese = item.GetAttribute("Vietnamese");
				// When keys repeat, the first entry wins.
				if (!Dictionary.ContainsKey(languageConfig.Key))
				{
					Dictionary.Add(languageConfig.Key, languageConfig);
				}
			}
		}
	}

	public static LanguageConfig Get(string id)
	{
		// Returns null for an unknown key or before Parse has run.
		if (Dictionary != null && Dictionary.ContainsKey(id))
		{
			return Dictionary[id];
		}
		return null;
	}

	public static Dictionary<string, LanguageConfig> Get()
	{
		// Returns the live table, which is null before Parse.
		return Dictionary;
	}
}
