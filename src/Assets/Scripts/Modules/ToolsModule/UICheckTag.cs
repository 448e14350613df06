/*
 * Clickable check mark. Without a group, it toggles itself and reports its sibling index and new
 * state to OnClickCallBack. When it belongs to a UICheckTagGroup, it leaves its state alone and
 * hands the click to the group.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UICheckTag : MonoBehaviour, IPointerClickHandler
{
	public UICheckTagGroup GROUP;

	public Image			Background;
	public Image			Mark;

	private bool			m_IsOn = false;

	public UnityEngine.Events.UnityAction<int,bool> OnClickCallBack;

	public bool IsOn
	{
		get{
			return m_IsOn;
		}
		set{
			m_IsOn = value;
		}
	}

	/// <summary>
	/// Position among siblings, so reordering the children changes the reported index.
	/// </summary>
	public int Index
	{
		get{
			return transform.GetSiblingIndex();
		}
	}

	/// <summary>
	/// Needs an Image on this object and a child named Checkmark. Call it after GROUP and IsOn are
	/// set.
	/// </summary>
	public void Online()
	{
		Background = transform.GetComponent<Image>();
		Mark = transform.FindChild("Checkmark").GetComponent<Image>();

		if(IsOn)
		{
			InitOn();
		}
		else
		{
			InitOff();
		}
	}

	void InitOn()
	{
		IsOn = true;
		Mark.gameObject.SetActive(true);
	}

	void InitOff()
	{
		IsOn = false;
		Mark.gameObject.SetActive(false);
	}

	public void On()
	{
		IsOn = true;
		Mark.gameObject.SetActive(true);
	}

	public void Off()
	{
		IsOn = false;
		Mark.gameObject.SetActive(false);		
	}

	public void OnPointerClick(PointerEventData data)
	{
		OnClick();
	}

	public void OnClick()
	{
		CheckState();

		SendMsg();
	}

	void CheckState()
	{
		// Grouped tags never toggle themselves; the group's Next decides.
		if(GROUP != null)
		{
			return;
		}

		if(IsOn)
		{
			Off();
		}
		else
		{
			On();
		}
	}

	void SendMsg()
	{
		if(GROUP != null)
		{
			GROUP.OnChoose(this);
		}
		else
		{
			if(OnClickCallBack != null)
			{
				OnClickCallBack.Invoke(Index,IsOn);
			}
			else
			{
				Debug.Log("你需要传递事件");
			}
		}
	}

}
