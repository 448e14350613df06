/*
 * Experience bar with a target fraction set by Start or Set and an Image fill that Update eases
 * toward it. Start applies the fraction to the fill at once; Set leaves the change to Update.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Logic.Core;


public class UIBarExp : UIBar
{
	public Image Bar;
	public Text Word;
	
	public float Percent = 0;
	public float CurrentValue = 0;
	public float MaxValue;
	
	public UIBarExp(string nameStr)
	{
		Name = nameStr;
	}
	
	public override void Online(GameObject troot, Call call=null)
	{
		TROOT = troot;
		Bar = TROOT.transform.Find("Bar").GetComponent<Image>();
		Word = TROOT.transform.Find("Text").GetComponent<Text>();
		
	}
	
	public void Start(float _currentValue, float _maxValue)
	{
		CurrentValue = _currentValue;
		MaxValue = _maxValue;
		Percent = CurrentValue/MaxValue;
		Bar.fillAmount = Percent;
	}
	
	public override void Set(float _currentValue, float _maxValue)
	{
		CurrentValue = _currentValue;
		MaxValue = _maxValue;
		Percent = CurrentValue/MaxValue;
	}
	
	float V;
	
	public void Set(string words)
	{
		Word.text = words;
	}
	
	public override void Update()
	{
		if (!Bar.fillAmount.Equals(Percent))
		{
            Bar.fillAmount = Mathf.SmoothDamp(Bar.fillAmount, Percent, ref V, 0.1f);

            // Snaps within 0.0001, because SmoothDamp never lands exactly on the target and the
            // Equals check would stay false.
            float apart = Mathf.Abs(Bar.fillAmount - Percent);
            if (apart < 0.0001f)
            {
                Bar.fillAmount = Percent;
            }
		}
	}
	
	public override void Show()
	{
		TROOT.SetActive(true);
		
	}
	
	public override void Hide()
	{
		TROOT.SetActive(false);
	}
}
