/*
 * Shows a detail panel for one animal: Online caches the child UI parts once, then Open fills the
 * name, head icon, claim button, five stat bars, skill text and a row of food icons from the given
 * AnimalEx. Open stores the animal in Current before anything else, because the five label
 * properties and the claim request both read Current. The food row is rebuilt on every Open:
 * ClearFood destroys earlier clones, RefreshFood clones the FoodIcon template once per food id,
 * and ArrageFood lays them out left to right after StartIcon. Claiming goes through
 * PlayerDataGameTrack, whose callback reopens the panel to show the new state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameTrackAnimalInfo : MonoBehaviour
{

    Text nameTxt;

    Image HeadIcon;
    Button BtnGetIcon;
    Text TxtGetIcon;

    Text TxtProperty1;
    Image Bar1;

    Text TxtProperty2;
    Image Bar2;

    Text TxtProperty3;
    Image Bar3;

    Text TxtProperty4;
    Image Bar4;

    Text TxtProperty5;
    Image Bar5;

    Text SkDiscription;

    GameObject FoodQueue;
    Image StartIcon;
    Image FoodIcon;
    Button BtnClose;

    AnimalEx Current;
    /// <summary>
    /// Index 0 always holds StartIcon, added once in Online; every later entry is a clone owned by
    /// this panel and destroyed by ClearFood.
    /// </summary>
    List<Image> FOODS = new List<Image>();

    /// <summary>
    /// Must run once before Open, since every field used there is assigned here; the hierarchy
    /// paths are fixed, so a renamed child makes Find return null and the GetComponent call throw.
    /// </summary>
    public void Online()
    {
        nameTxt = base.transform.Find("MainBg/Table/Text").GetComponent<Text>();

        HeadIcon = transform.Find("MainBg/Table/HeadIcon").GetComponent<Image>();
        BtnGetIcon = transform.Find("MainBg/Table/BtnGetHeadIcon").GetComponent<Button>();
        BtnGetIcon.onClick.AddListener(GetIcon);
        TxtGetIcon = transform.Find("MainBg/Table/BtnGetHeadIcon/Text").GetComponent<Text>();

        TxtProperty1 = transform.Find("MainBg/Table/AnimalProperty/Property1/PropertyName").GetComponent<Text>();
        Bar1 = transform.Find("MainBg/Table/AnimalProperty/Property1/BarContain/Bar").GetComponent<Image>();

        TxtProperty2 = transform.Find("MainBg/Table/AnimalProperty/Property2/PropertyName").GetComponent<Text>();
        Bar2 = transform.Find("MainBg/Table/AnimalProperty/Property2/BarContain/Bar").GetComponent<Image>();

        TxtProperty3 = transform.Find("MainBg/Table/AnimalProperty/Property3/PropertyName").GetComponent<Text>();
        Bar3 = transform.Find("MainBg/Table/AnimalProperty/Property3/BarContain/Bar").GetComponent<Image>();

        TxtProperty4 = transform.Find("MainBg/Table/AnimalProperty/Property4/PropertyName").GetComponent<Text>();
        Bar4 = transform.Find("MainBg/Table/AnimalProperty/Property4/BarContain/Bar").GetComponent<Image>();

        TxtProperty5 = transform.Find("MainBg/Table/AnimalProperty/Property5/PropertyName").GetComponent<Text>();
        Bar5 = transform.Find("MainBg/Table/AnimalProperty/Property5/BarContain/Bar").GetComponent<Image>();

        StartIcon = transform.Find("MainBg/Table/FoodQueue/StartIcon").GetComponent<Image>();
        FOODS.Add(StartIcon);

        SkDiscription = transform.Find("MainBg/Table/AnimalSk/SkDiscription").GetComponent<Text>();
        FoodQueue = transform.Find("MainBg/Table/FoodQueue").gameObject;
        FoodIcon = transform.Find("MainBg/Table/FoodQueue/FoodIcon").GetComponent<Image>();

        BtnClose = transform.Find("MainBg/BtnClose").GetComponent<Button>();
        BtnClose.onClick.AddListener(Close);
    }

    public void Open(AnimalEx target)
    {
        Current = target;

        nameTxt.text = target.Name;

        this.gameObject.SetActive(true);
        // The head sprite is set in the callback, from the SpriteRenderer on the loaded prefab;
        // until that callback runs the Image keeps whatever sprite it had.
        ResourceManager.GetResource(AssetPathUtil.GetUI("HeadIcons/" + target.HeadIcon.ToString()), (obj) =>
        {
            GameObject WHO = obj as GameObject;
            this.HeadIcon.sprite = WHO.GetComponent<SpriteRenderer>().sprite;
        }
        );

        // The button is clickable only while the animal is not yet owned, and the label switches
        // between the claimed and claimable texts to match.
        BtnGetIcon.interactable = target.Have == false;
        if (target.Have)
        {
            TxtGetIcon.text = "已领取";
        }
        else
        {
            TxtGetIcon.text = "可领取";
        }

        // Each bar maps a 0–100 stat onto fillAmount, e.g. Speed1 of 75 gives 0.75; Unity clamps
        // fillAmount to 0–1, so values above 100 show a full bar. The labels come from the
        // Type-based properties below.
        TxtProperty1.text = SPEED1NAME;
        Bar1.fillAmount = target.Speed1 / 100f;

        TxtProperty2.text = SPEED2NAME;
        Bar2.fillAmount = target.Speed2 / 100f;

        TxtProperty3.text = SPEED3NAME;
        Bar3.fillAmount = target.Speed3 / 100f;

        TxtProperty4.text = SPEED4NAME;
        Bar4.fillAmount = target.Speed4 / 100f;

        TxtProperty5.text = TIME1NAME;
        Bar5.fillAmount = target.Time1 / 100f;

        // Turns the two-character sequence backslash-n from the data into real line breaks; the
        // result is written back into the animal, so later opens find nothing left to replace.
        target.Tips = target.Tips.Replace("\\n", "\n");
        SkDiscription.text = target.Tips;

        // Order matters: old clones must go before new ones are added, and layout can only run
        // once the list holds the new icons.
        ClearFood();
        RefreshFood(target);
        ArrageFood();
    }

    /// <summary>
    /// Makes one clone of the FoodIcon template per id, in the order of target.FoodIcon, with its
    /// sprite looked up in the icon atlas under the path from GetFoodIcon; an empty list leaves
    /// only StartIcon.
    /// </summary>
    void RefreshFood(AnimalEx target)
    {

        foreach (var id in target.FoodIcon)
        {
            Image copy = Copy(FoodIcon.gameObject);
            string name = id.ToString();
            copy.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.ICON, GetFoodIcon(name));
            FOODS.Add(copy);
        }
    }

    public Sprite CheckSprite(GameObject go)
    {
        var renderer = go.GetComponent<SpriteRenderer>();
        if (renderer == null)
        {
            Debug.LogError("SpriteRenderer = null");
            return null;
        }
        return renderer.sprite;
    }

    public void ClearFood()
    {
        // No increment: RemoveAt(i) shifts the next element into slot i, so the loop keeps
        // removing at index 1 until only StartIcon is left. Example: with 4 entries it removes
        // three times and stops at Count 1.
        for (int i = 1; i < FOODS.Count;)
        {
            Image img = FOODS[i];
            FOODS.RemoveAt(i);
            if (img != null)
            {
                Destroy(img.gameObject);
            }
        }
    }

    /// <summary>
    /// Places each icon relative to the one before it, starting from StartIcon's unchanged
    /// position. The step is 0.43 times the sum of both widths; e.g. neighbours 60 and 40 wide put
    /// the second 100 × 0.43 = 43 units right of the first.
    /// </summary>
    void ArrageFood()
    {
        for (int i = 1; i < FOODS.Count; i++)
        {
            Image current = FOODS[i];
            Image parent = FOODS[i - 1];
            float size;

            size = parent.rectTransform.sizeDelta.x + current.rectTransform.sizeDelta.x;

            var targetPos = parent.rectTransform.localPosition + Vector3.right * size * .43f;

            current.rectTransform.localPosition = targetPos;
        }
    }

    public Image Copy(GameObject baseGO)
    {
        GameObject copy = Instantiate(baseGO);

        // SetParent keeps the world position, so local position and scale are reset afterwards to
        // put the clone at the queue's origin until ArrageFood moves it; SetActive(true) makes it
        // visible whatever the template's own active state.
        copy.transform.SetParent(FoodQueue.transform);

        copy.transform.localPosition = Vector3.zero;
        copy.transform.localScale = Vector3.one;

        copy.SetActive(true);

        Image img = copy.GetComponent<Image>();

        return img;
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void GetIcon()
    {
        PlayerDataGameTrack.Ins.RequestAddIcon(Current, GetIconOver);
    }

    /// <summary>
    /// Reopens the panel with the animal the player data now reports, so the button and every field
    /// show the claimed state.
    /// </summary>
    public void GetIconOver()
    {
        Open(PlayerDataGameTrack.Ins.CurrentAnimal);
    }

    /// <summary>
    /// Maps Current.Type to the first stat's label: 1, 2, 3 and 5 (the same values as
    /// GameTrackLine.Type) each get their own text, a null Current gets a no-data text, and any
    /// other type a fallback text. The next four properties follow the same pattern for the other
    /// bars.
    /// </summary>
    public string SPEED1NAME
    {
        get
        {
            if (Current == null)
            {
                return "没有数据";
            }

            if (Current.Type == 1)
            {
                return "陆地速度";
            }
            else if (Current.Type == 2)
            {
                return "海洋速度";
            }
            else if (Current.Type == 3)
            {
                return "天空速度";
            }
            else if (Current.Type == 5)
            {
                return "田野速度";
            }
            else
            {
                return "还没定义";
            }
        }
    }

    public string SPEED2NAME
    {
        get
        {
            if (Current == null)
            {
                return "没有数据";
            }

            if (Current.Type == 1)
            {
                return "泥地速度";
            }
            else if (Current.Type == 2)
            {
                return "岛上速度";
            }
            else if (Current.Type == 3)
            {
                return "树丛速度";
            }
            else if (Current.Type == 5)
            {
                return "草丛速度";
            }
            else
            {
                return "还没定义";
            }
        }
    }

    public string SPEED3NAME
    {
        get
        {
            if (Current == null)
            {
                return "没有数据";
            }

            if (Current.Type == 1)
            {
                return "湖水速度";
            }
            else if (Current.Type == 2)
            {
                return "洋流速度";
            }
            else if (Current.Type == 3)
            {
                return "白云速度";
            }
            else if (Current.Type == 5)
            {
                return "水洼速度";
            }
            else
            {
                return "还没定义";
            }
        }
    }

    public string SPEED4NAME
    {
        get
        {
            if (Current == null)
            {
                return "没有数据";
            }

            if (Current.Type == 1)
            {
                return "潜水速度";
            }
            else if (Current.Type == 2)
            {
                return "潜水速度";
            }
            else if (Current.Type == 3)
            {
                return "潜行速度";
            }
            else if (Current.Type == 5)
            {
                return "潜水速度";
            }
            else
            {
                return "还没定义";
            }
        }
    }

    public string TIME1NAME
    {
        get
        {
            if (Current == null)
            {
                return "没有数据";
            }

            if (Current.Type == 1)
            {
                return "潜水时长";
            }
            else if (Current.Type == 2)
            {
                return "抗干渴力";
            }
            else if (Current.Type == 3)
            {
                return "潜水时长";
            }
            else if (Current.Type == 5)
            {
                return "潜水时长";
            }
            else
            {
                return "还没定义";
            }
        }
    }

    /// <summary>
    /// Builds the atlas key for a food id, e.g. id 12 gives "Prefabs/UI/FoodIcon/12".
    /// </summary>
    public string GetFoodIcon(string name)
    {
        return "Prefabs/UI/FoodIcon/" + name;
    }
}
