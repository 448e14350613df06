/*
 * A draining or refilling bar. Show sets DIRECTION to -1 with the cost for the hero's current
 * area. Recover sets +1 with the default cost. Update moves CurrentValue by DIRECTION*COST per
 * unscaled second. Below zero the bar calls OnEmptyCall and hides, which resets it to 100 of 100.
 * Below 30% the background pulses toward Alert.
 */
using UnityEngine;
using UnityEngine.UI;
using Logic.Core;

public class UIBarAir : UIBar
{
	public Image Bar;
	public Image Background;
	public Text BarWrods;

    int m_Direction;
    public int DIRECTION 
    {
        get 
        {
            return m_Direction;
        }
        set 
        {
            m_Direction = value;
        }
    }

    public float CurrentValue = 10;
    public float MaxValue = 10;
    public float Percent = 1;
	public float COST;
	
	public Color Normal = Color.white;
	public Color Alert = Color.red;
	
	public bool Visible;

	public UIBarAir(string nameStr)
	{
		Name = nameStr;
	}
	
	public override void Online(GameObject troot, Call call=null)
	{
		TROOT = troot;
        OnEmptyCall = call;

        Background = TROOT.GetComponent<Image>();
        Bar = TROOT.transform.Find("Bar").GetComponent<Image>();
        BarWrods = TROOT.transform.Find("TxtTitle").GetComponent<Text>();
	}
 
    public uint CurrentAnimal;


	public override void Update()
	{
        
		if (TROOT!=null&&!TROOT.activeInHierarchy)
		{		
            return;
		}
        
		// A COST of 5 draining for 0.2 s lowers the value by 1.
		CurrentValue += DIRECTION*COST*Time.unscaledDeltaTime;
		if (CurrentValue > MaxValue)
		{
			CurrentValue = MaxValue;
		}
		if (CurrentValue < 0)
		{
            if(OnEmptyCall!=null)
			OnEmptyCall();
            CurrentValue = 0;
            Hide();
			
		}
		Percent = CurrentValue/MaxValue;
		if (Bar != null)
		{
			Bar.fillAmount = Percent;
		}

		CheckLowValue();
		
	}
	
	protected float Ticker;
	public void CheckLowValue()
	{
		if (Percent < 0.3f)
		{
			// Ticker runs at twice frame time, so |sin| pulses about every 1.57 s between white
			// and Alert. Alpha is zeroed in the difference, so the background stays opaque.
			Ticker += Time.deltaTime*2;
			float time = Mathf.Sin(Ticker);
			Color sub = Color.white - Alert;
			Color result = sub*Mathf.Abs(time);
			result.a = 0;
			Background.color = Color.white - result;
		}
		else
		{
			Background.color = Normal;
		}
	}
	
	public override void Set(float currentValue, float maxValue)
	{
		CurrentValue = currentValue;
		MaxValue = maxValue;
	}
	
	public void Reset()
	{
		Set(100,100);
	}
	
	public override void Show()
	{
        PetDef def = PetConfig.GetDef(PetManager.hero.Info.animalid);
        // The area-specific cost wins and CostAir is the fallback. With no PetDef, COST keeps its
        // previous value.
        if (def != null && !def.costAirDic.TryGetValue((int)PetManager.hero.CurAreaID,out COST))
        {
            COST = def.CostAir;
        }
		
		DIRECTION = -1;
		TROOT.SetActive(true);
	}
	
	public void Recover()
	{
        PetDef def = PetConfig.GetDef(PetManager.hero.Info.animalid);
        if (def != null)
        {
            COST = def.CostAir;
        }
		DIRECTION = 1;
		TROOT.SetActive(true);
	}
	
	public override void Hide()
	{
		TROOT.SetActive(false);
		Reset();
	}
}
