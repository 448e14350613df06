/*
 * Countdown bar. Show(max) starts it full, Update subtracts unscaled seconds, and the fill eases
 * toward the remaining fraction. The bar hides itself when the fraction falls below 1%.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class UIBarTime : UIBar
{
	public Image Bar;
	public Image Background;
	
	public float CurrentValue = 1;
	public float MaxValue = 1;
	public float Percent = 1;
	
	public bool ishow = false;
	
	public override void Online(GameObject troot, Call call=null)
	{
		TROOT = troot;
		
		Background = TROOT.GetComponent<Image>();
		Bar = TROOT.transform.Find("Bar").GetComponent<Image>();
	}
	
	public override void Update()
	{
		if (!ishow)
			return;
		
		CurrentValue -= Time.unscaledDeltaTime;
		Percent = CurrentValue/MaxValue;
		
		CheckBarAnimation();
	}
	
	float V;
	
	void CheckBarAnimation()
	{
		if (!Bar.fillAmount.Equals(Percent))
		{
            Bar.fillAmount = Mathf.SmoothDamp(Bar.fillAmount, Percent, ref V, 0.08f);
		}
        // Judged on the true fraction, not the eased fill, so a 3-second bar hides after about
        // 2.97 s.
        if (Percent < 0.01)
        {
            Hide();
        }
	}
	
	protected float Ticker;
	
	public void Show(float _maxValue)
	{
		Show();
		CurrentValue = _maxValue;
		MaxValue = _maxValue;
		Percent = CurrentValue/MaxValue;
		Bar.fillAmount = 1;

	}
	
	public override void Show()
	{
        ishow = true;
		TROOT.SetActive(true);
	}
	
	public override void Hide()
	{
        ishow = false;
		TROOT.SetActive(false);
	} 
}
