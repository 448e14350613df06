/*
 * Drives a water bar. Online binds the root Image, the Bar fill and the TxtTitle text, so it must
 * run before Update, Show or Hide. Each Update flashes the background while Percent is below 0.2,
 * recolors the title during a dash, and eases the fill toward Percent, which Change(float, float)
 * sets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIBarWater : UIBar
{
    public Image Bar;
    public Image Background;
    public Text BarWrods;
    public Color Normal = Color.white;
    public Color Alert = Color.red;
    public Color UseAlert = new Color(1f, 0.5f, 0f, 1f);
    public bool Action;
    protected float Ticker;
    private float V;
    private bool HeroDush;
    public float CurrentValue = 1f;
    public float MaxValue = 1f;
    public float Percent = 1f;

    public UIBarWater(string nameStr)
    {
        this.Name = nameStr;
    }

    public override void Online(GameObject troot, UIBar.Call call = null)
    {
        this.TROOT = troot;
        this.Action = true;
        this.Background = this.TROOT.GetComponent<Image>();
        this.Bar = this.TROOT.transform.Find("Bar").GetComponent<Image>();
        this.BarWrods = this.TROOT.transform.Find("TxtTitle").GetComponent<Text>();
    }

    public override void Update()
    {
        this.CheckLowValue();
        this.CheckUseWater();
        this.CheckBarAnimation();
    }

    public void CheckLowValue()
    {
        if ((double) this.Percent < 0.200000002980232)
            this.Background.color = this.ShakeColor(this.Normal, this.Alert, 2f);
        else
            this.Background.color = this.Normal;
    }

    private void CheckUseWater()
    {
        if (!this.HeroDush)
            return;
        this.BarWrods.color = this.UseAlert;
    }

    private void CheckBarAnimation()
    {
        if (this.Bar.fillAmount.Equals(this.Percent))
            return;
        // V carries the SmoothDamp velocity from one call to the next, and the smooth time is 0.08
        // seconds.
        this.Bar.fillAmount = Mathf.SmoothDamp(this.Bar.fillAmount, this.Percent, ref this.V, 0.08f);
    }

    /// <summary>
    /// False restores the title color at once, while true is applied by CheckUseWater on the next
    /// Update.
    /// </summary>
    public void HeroOnDush(bool result)
    {
        this.HeroDush = result;
        if (result)
            return;
        this.BarWrods.color = this.Normal;
    }

    public Color ShakeColor(Color from, Color to, float rate)
    {
        // The result is to + (from - to) * |sin(Ticker)| with alpha set to 1, so the color swings
        // between the two. Ticker keeps accumulating, and at rate 2 one swing lasts about 1.57
        // seconds (pi / 2).
        this.Ticker += Time.deltaTime * rate;
        float num = Mathf.Sin(this.Ticker);
        Color color1 = from - to;
        Color color2 = color1 * Mathf.Abs(num);
        color2.a = 1f;
        Color color3 = to + color2;
        return color3;
    }

    public void LowWater(bool result)
    {
        if (result)
            this.Change("干渴");
        else
            this.Change("水");
    }

    public void Change(string words)
    {
        this.BarWrods.text = words;
    }

    public void Change(float _currentValue, float _maxValue)
    {
        this.CurrentValue = _currentValue;
        this.MaxValue = _maxValue;
        // For example, 30 of 150 gives 0.2, which is not below the flashing threshold.
        this.Percent = this.CurrentValue / this.MaxValue;
    }

    public override void Show()
    {
        this.TROOT.SetActive(true);
    }

    public override void Hide()
    {
        this.TROOT.SetActive(false);
    }
}
