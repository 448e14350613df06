/*
 * Singleton confirm box. The first Open loads the MessageBox prefab through a callback, builds it
 * under the UI layer, wires its two buttons and registers a late-update hook for the scale
 * animation. Later Opens reuse that instance. Each Open sets the text and both callbacks, brings
 * the box to the front and starts the scale-in. Either button closes the box and then runs its own
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : SingletonBase<MessageBox>
{
	public GameObject MAINROOT;
	public RectTransform TROOT;
	public Button		BtnOK;
	public Button		BtnCancel;
	public Text			Content;
	public UIScale		SCALER = new UIScale();

	/// <summary>
	/// True until the first Close. While it is true and no box exists, Open loads the prefab.
	/// </summary>
	bool 				FIRST = true;

	System.Action 		LeftCallBack;
	System.Action 		RightCallBack;

	void Online()
	{
		MAINROOT = GameObject.Instantiate(ResourceManager.GetResource(AssetPathUtil.GetUI("MessageBox"))) as GameObject;
		MAINROOT.transform.SetParent(LayerManager.uiLayer,false);
		MAINROOT.transform.localPosition = Vector3.zero;

		TROOT = MAINROOT.transform.Find("Table").GetComponent<RectTransform>();
		SCALER.Online(TROOT,0.8f,1f);

		Content = MAINROOT.transform.Find("Table/Content").GetComponent<Text>();

		MainEntry.RunInLateUpdate(LateUpdate);

		BtnOK = MAINROOT.transform.Find("Table/BtnOK").GetComponent<Button>();
		BtnOK.onClick.AddListener(OK);

		BtnCancel = MAINROOT.transform.Find("Table/BtnCancel").GetComponent<Button>();
		BtnCancel.onClick.AddListener(Cancel);
	}

	/// <summary>
	/// Registered with MainEntry when the box is built, so SCALER advances on every late update.
	/// </summary>
	public void LateUpdate()
	{
		SCALER.Update();
	}

	void FirstOpen(string content = "",System.Action leftCallBack = null,System.Action rightCallBack = null,string TxtLeft = "确定",string TxtRight = "取消")
	{
		// Everything in this callback runs only once the prefab has loaded, so the content and
		// callbacks are taken from this call's arguments.
		ResourceManager.GetResource(AssetPathUtil.GetUI("MessageBox"),delegate(object obj){
			MAINROOT = GameObject.Instantiate(obj as GameObject);
			MAINROOT.transform.SetParent(LayerManager.uiLayer,false);
			MAINROOT.transform.localPosition = Vector3.zero;


			TROOT = MAINROOT.transform.Find("Table").GetComponent<RectTransform>();
			SCALER.Online(TROOT,0.8f,1f);

			Content = MAINROOT.transform.Find("Table/Content").GetComponent<Text>();
            MainEntry.RunInLateUpdate(LateUpdate);

			BtnOK = MAINROOT.transform.Find("Table/BtnOK").GetComponent<Button>();
			BtnOK.onClick.AddListener(OK);

			BtnCancel = MAINROOT.transform.Find("Table/BtnCancel").GetComponent<Button>();
			BtnCancel.onClick.AddListener(Cancel);

			MAINROOT.transform.SetAsLastSibling();
			MAINROOT.SetActive(true);

			Content.text = content;
			LeftCallBack = leftCallBack;
			RightCallBack = rightCallBack;
			SCALER.Open();

		});
	}

	public void Open(string content = "",System.Action leftCallBack = null,System.Action rightCallBack = null,string TxtLeft = "确定",string TxtRight = "取消")
	{
		// After any Close, FIRST is false, so from then on Open only shows an already built
		// MAINROOT.
		if(MAINROOT == null && FIRST)
		{
			FirstOpen(content,leftCallBack,rightCallBack,TxtLeft,TxtRight);
		}

		if(MAINROOT != null)
		{
			MAINROOT.transform.SetAsLastSibling();
			MAINROOT.SetActive(true);

			Content.text = content;
			LeftCallBack = leftCallBack;
			RightCallBack = rightCallBack;
			SCALER.Open();
		}
	}

	public void Close()
	{
		// Requires the box to have been built by an earlier Open.
		MAINROOT.SetActive(false);
		if(FIRST)
		{
			FIRST = false;
		}
		SCALER.Close();
	}
		
	void OK()
	{
		// The box closes before the callback runs, and the callback is dropped afterwards so it
		// fires at most once per Open.
		Close();
		if(LeftCallBack != null)
		{
			LeftCallBack.Invoke();
			LeftCallBack = null;
		}
	}

	void Cancel()
	{
		Close();
		if(RightCallBack != null)
		{
			RightCallBack.Invoke();
			RightCallBack = null;
		}
	}

}
