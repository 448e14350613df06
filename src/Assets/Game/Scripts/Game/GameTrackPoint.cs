/*
 * Wraps one route button bound to an AnimalEx. Refresh greys out the icon and shows the Who image
 * for animals not yet reached, and shows the red dot only for animals reached but not yet claimed;
 * clicking forwards the animal to PlayerDataGameTrack unless it cannot be claimed yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTrackPoint : MonoBehaviour
{
    public AnimalEx ANIMAL;

    GameTrackLine MANAGER;
    Button BtnPoint;

    Image Icon;
    public Image Who;

    RedPoint redPoint;

    Color Noraml = new Color(1, 1, 1, 1);
    /// <summary>
    /// Unreached icons get black at about 59% alpha instead of the white tint.
    /// </summary>
    Color Lock = new Color(0, 0, 0, 0.588f);

    public void Online(AnimalEx animal, GameTrackLine _MANAGER)
    {
        ANIMAL = animal;
        MANAGER = _MANAGER;

        redPoint= SingletonInstance<RedPointManager>.Instance.AddRedPoint(this.gameObject, new Vector2(-0.2F, -0.3F), new Vector2(1F, 1F));
    }

    public void Refresh()
    {
        Icon = transform.Find("Icon").GetComponent<Image>();
        Who = transform.Find("Who").GetComponent<Image>();

        gameObject.name = ANIMAL.Name + "," + ANIMAL.ID;
        BtnPoint = gameObject.GetComponent<Button>();
        BtnPoint.onClick.AddListener(OnClick);

        if (ANIMAL.Present)
        {
            Icon.color = Noraml;
            Who.gameObject.SetActive(false);
        }
        else
        {
            Icon.color = Lock;
            Who.gameObject.SetActive(true);
        }

        CheckRedPoint();
    }

    public bool CheckRedPoint()
    {
        // The return value lets UIGameTrack light a tab's red dot when any point on that route
        // returns true.
        if(ANIMAL.Have==false&&ANIMAL.Present)
        {
            redPoint.Show();
            return true;
        }
        else
        {
            redPoint.Hide();
        }

        return false;
    }

    public void OnClick()
    {
        if (ANIMAL != null)
        {
            if (ANIMAL.CanHave == false)
            {
                PopManager.ShowSimpleItem("任意模式中达到该动物即可解锁");
                return;
            }

            PlayerDataGameTrack.Ins.OnChoose(ANIMAL);
        }
        else
        {
            Debug.Log("ANIMALEX error");
        }
    }
}
