/*
 * Fills two static name lists from one XML element by splitting its first and last attributes on
 * '|'.
 */
using System.Collections.Generic;
using System.Xml;

public class NameConfig
{
	public static List<string> firstNames;

	public static List<string> lastNames;

	public static void Parse(XmlNode node)
	{
		XmlElement xmlElement = node as XmlElement;
		firstNames = new List<string>(xmlElement.GetAttribute("first").Split('|'));
		lastNames = new List<string>(xmlElement.GetAttribute("last").Split('|'));
	}
}
