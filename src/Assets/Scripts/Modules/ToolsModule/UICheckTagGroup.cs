/*
 * Makes the children Tag1 to Tag4 a single-choice group. A click is reported through TagOnChoose
 * with the tag's index and unchanged state. The choice takes effect only when Next is called,
 * which turns the previous tag off and the chosen one on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UICheckTagGroup : MonoBehaviour 
{
	private UICheckTag		CurrentTag;
	private UICheckTag		TempTag;

	public UnityEngine.Events.UnityAction<int,bool> TagOnChoose;

	void Awake()
	{
		UICheckTag Tag1 = transform.FindChild("Tag1").gameObject.AddComponent<UICheckTag>();
		Tag1.GROUP = this;
		Tag1.Online();

		UICheckTag Tag2 = transform.FindChild("Tag2").gameObject.AddComponent<UICheckTag>();
		Tag2.GROUP = this;
		Tag2.Online();

		UICheckTag Tag3 = transform.FindChild("Tag3").gameObject.AddComponent<UICheckTag>();
		Tag3.GROUP = this;
		Tag3.Online();

		UICheckTag Tag4 = transform.FindChild("Tag4").gameObject.AddComponent<UICheckTag>();
		Tag4.GROUP = this;
		Tag4.Online();
	}

	public void OnChoose(UICheckTag tag)
	{
		TempTag = tag;
		
		if(TagOnChoose != null)
		{
			TagOnChoose.Invoke(TempTag.Index,TempTag.IsOn);
		}
	}

	/// <summary>
	/// Needs an earlier OnChoose to have set TempTag.
	/// </summary>
	public void Next()
	{
		if(CurrentTag != null)
		{
			if(CurrentTag.Index != TempTag.Index)
			{
				CurrentTag.Off();
			}
		}
		
		CurrentTag = TempTag;
		CurrentTag.On();
	}

	public void Choose(int i)
	{
		// i is a sibling index, the same value Index reports, so Choose(0) clicks the first child.
		UICheckTag Tag = transform.GetChild(i).GetComponent<UICheckTag>();
		if(Tag != null)
		{
			Tag.OnClick();
		}
	}
}
