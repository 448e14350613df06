/*
 * Drives one star icon: Show sets it lit at full size or unlit, and LevelUp and LevelDown run
 * DOTween scale animations that pop it in or shrink it away.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

class LoginRankStarView:MonoBehaviour
{
	public int index;
	private GameObject star;
	private GameObject starBg;
	private RectTransform starRect;
	void Awake()
	{
		star = transform.FindChild ("Image").gameObject;
		starRect = star.GetComponent<RectTransform>();
	}
	public void Show(bool isHideStar)
	{
		gameObject.SetActive (true);
        if (isHideStar)
        {
            star.SetActive(false);
        }
        else
        {
            star.SetActive(true);
            starRect.localScale = new Vector2(1,1);

        }
	}
	public void Hide(){
		gameObject.SetActive (false);
    }
    public void LevelUp()
    {
        // starRect is set in Awake, so this guard skips the tween if Awake has not run yet.
        if (starRect != null)
        {
            starRect.localScale = new Vector2(0.3f, 0.3f);
            starRect.DOScale(1, 0.3f).SetEase(Ease.OutBounce);
            star.SetActive(true);
        }
    }
    public void LevelDown()
    {
        if (starRect != null)
        {
            starRect.localScale = new Vector2(1f, 1f);
            // The star stays active while it shrinks from 1 to 0 over 0.1s, so the loss is
            // visible, and its scale is left at 0.
            starRect.DOScale(0, 0.1f).SetEase(Ease.InBounce);
            star.SetActive(true);
        }
    }
}
