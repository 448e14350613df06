/*
 * Shows a network ping in milliseconds. Online must run first to bind the children of the given
 * transform and record the text's starting colour, which SetPing restores when the ping is good.
 */
using UnityEngine;
using UnityEngine.UI;

public class PingUI
{
    private Text _txtPing;
    private GameObject _iconFast;
    private GameObject _iconLow;
    
    private Color _normalColor;

    private Color _lowColor = Color.red;

    public PingUI()
    {
    }

    public void Online(Transform transform)
    {
        _txtPing = transform.FindChild("Text").GetComponent<Text>();
        _iconFast = transform.FindChild("IconFast").gameObject;
        _iconLow = transform.Find("IconLow").gameObject;
        
        _normalColor = _txtPing.color;
    }

    public void SetPing(float ping)
    {
        // ping is in seconds: 0.1234 becomes "123ms"; above 0.5 the text turns red and the low
        // icon shows.
        _txtPing.text = ((int)(ping * 1000)) + "ms";
        if (ping > 0.5f)
        {
            _txtPing.color = _lowColor;
            _iconLow.SetActive(true);
        }
        else
        {
            _txtPing.color = _normalColor;
            _iconLow.SetActive(false);
        }
    }
}
