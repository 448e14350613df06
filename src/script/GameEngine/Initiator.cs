/*
 * On Awake, reads the Settings text asset as XML and copies attributes of its root element into
 * public fields and Global flags, then exposes the component through a static instance.
 */
using System.Xml;
using UnityEngine;

public class Initiator : MonoBehaviour
{
	public static Initiator instance;

	public string serverIP;
	public string serverPort;
	public string cdnUrl;
	public string PhotoCndUrl;
	public string PhotoServerAddress;
	public string surveyUrl;
	public bool isOpenMicrophone;
	public XmlDocument CdnConfig;

	void Awake()
	{
		instance = this;
		Global.font = Resources.Load<Font>("Font/Main");
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(Resources.Load<TextAsset>("Settings").text);
		XmlElement settings = doc.DocumentElement;
		serverIP = settings.GetAttribute("serverIP");
		serverPort = settings.GetAttribute("serverPort");
		cdnUrl = settings.GetAttribute("cdnUrl");
		PhotoCndUrl = settings.GetAttribute("PhotoCndUrl");
		PhotoServerAddress = settings.GetAttribute("PhotoServerAddress");
		surveyUrl = settings.GetAttribute("surveyUrl");
		// Only the exact lowercase string "true" turns a flag on; a missing attribute reads as
		// empty and leaves the flag false.
		isOpenMicrophone = settings.GetAttribute("isOpenMicrophone") == "true";
		Global.IsDebug = settings.GetAttribute("isDebug") == "true";
	}
}
