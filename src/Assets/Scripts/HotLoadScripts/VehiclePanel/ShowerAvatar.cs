/*
 * A carousel card that adds a name label and selection styling to Avatar. TweenBig and TweenSmall
 * blend scale between 0.8 and 1 and alpha between 0.66 and 1, and move the card to one of two
 * local Y targets. With speed 0 the scale is set directly from rate, so dragging drives the
 * change. With speed above 0, DOTween animates it over speed seconds. Select and UnSelect jump to
 * the end states. index is this card's position in VehicleShower's sorted list.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

class ShowerAvatar : Avatar
{
    private Text vName;
    public int index;
    private Image bgImage;
    private Vector3 selectScale = Vector3.one;
    private Vector3 notScaleScale = Vector3.one * 0.8f;
    private Vector3 currentScaleVelocity = Vector3.zero;
    /// <summary>
    /// Used as the local Y target for the selected card; notselectX is the Y target for the others.
    /// </summary>
    private readonly int selectX = -25;
    private readonly int notselectX = -60;

    private Color selectColor = Color.white;
    private Color notSelectColor = new Color(Color.white.r, Color.white.g, Color.white.b, 0.66666666666666666666666666666667f);
    private Color selectTxtColor = new Color(0.05882353f, 0.34117648f, 0.09803922f, 1);
    private Color notselectTxtColor = new Color(0.05882353f, 0.34117648f, 0.09803922f, 0.6666666666666666666666666666666666666f);

    public override void Awake()
    {
        base.Awake();
        vName = this.transform.FindChild("Name").GetComponent<Text>();
        bgImage = this.transform.GetComponent<Image>();
    }

    public override void Show(VehicleDef vehicleDef)
    {
        base.Show(vehicleDef);
        vName.text = vehicleDef.childName;
    }

    public void TweenBig(float rate, float speed = 0)
    {
        // Both scales point the same way, so Slerp blends the size linearly. Example: rate 0.5
        // gives 0.9 on each axis.
        var scale = Vector3.Slerp(notScaleScale, selectScale, rate);
        if (speed > 0)
        {
            this.transform.DOScale(scale, speed);
            this.transform.DOLocalMoveY(selectX, speed);
        }
        else
        {

            this.transform.localScale = scale;
            this.transform.DOLocalMoveY(selectX, 0);
        }
        // Example: rate 0.5 gives alpha 0.83. The same alpha is applied to the background, the
        // star backgrounds, the stars and the name.
        var a = Mathf.Lerp(0.66f, 1, rate);
        // selectColor is a shared field, so each call overwrites its alpha.
        selectColor.a = a;
        bgImage.color = selectColor;
        // vehicleStarBgList and vehicleStarList come from the Avatar base class.
        for (int i = 0; i < vehicleStarBgList.Count; i++)
        {
            var starBg = vehicleStarBgList[i];
            starBg.color = selectColor;
        }
        for (int i = 0; i < vehicleStarList.Count; i++)
        {
            var star = vehicleStarList[i];
            star.color = selectColor;
        }
        selectTxtColor.a = a;
        vName.color = selectTxtColor;
    }

    public void TweenSmall(float rate, float speed = 0)
    {
        // Mirrors TweenBig: rate 0 leaves full size and alpha, and rate 1 reaches 0.8 scale and
        // 0.66 alpha.
        var scale = Vector3.Slerp(selectScale, notScaleScale, rate);
        if (speed > 0)
        {
            this.transform.DOScale(scale, speed);
            this.transform.DOLocalMoveY(notselectX, speed);
        }
        else
        {
            this.transform.localScale = scale;
            this.transform.DOLocalMoveY(notselectX, speed);
        }
        var a = Mathf.Lerp(1, 0.66f, rate);
        notSelectColor.a = a;
        bgImage.color = notSelectColor;
        for (int i = 0; i < vehicleStarBgList.Count; i++)
        {
            var starBg = vehicleStarBgList[i];
            starBg.color = notSelectColor;
        }
        for (int i = 0; i < vehicleStarList.Count; i++)
        {
            var star = vehicleStarList[i];
            star.color = notSelectColor;
        }
        notselectTxtColor.a = a;
        vName.color = notselectTxtColor;
    }

    public void UnSelect() {
        TweenSmall(1,0);
    }

    public void Select() {
        TweenBig(1,0);
    }
}
