/// <summary>
/// Drives a timed food-icon panel. Show fills up to five food slots from a level's icon names,
/// activates the root and starts a countdown. Update, when called each frame, counts that time down
/// and then sets the target alpha to zero. Fade eases every image collected at construction toward
/// the target alpha, so the panel fades in and out instead of switching, and the root stays active
/// after fading out.
/// </summary>
public class NewEatUI
{
    public UnityEngine.UI.Image[] IMAGES;
    public UnityEngine.GameObject TROOT;
    public bool Visible;
    /// <summary>
    /// Velocity for SmoothDamp, shared by all images and by both fade directions.
    /// </summary>
    private float V;
    public System.Collections.Generic.List<UnityEngine.UI.Image> FOODS;
    public float TargetAlpha;
    public float ShowTime;
    private UnityEngine.Color color;

    public NewEatUI(UnityEngine.GameObject _troot)
    {
        this.TargetAlpha = 1f;
        this.FOODS = new System.Collections.Generic.List<UnityEngine.UI.Image>();
        this.ShowTime = 5f;
        this.color = UnityEngine.Color.white;
        this.TROOT = _troot;
        this.TROOT.SetActive(false);
        this.IMAGES = this.TROOT.GetComponentsInChildren<UnityEngine.UI.Image>();
        for (int index = 1; index <= 5; ++index)
            this.FOODS.Add(this.TROOT.transform.Find("Foods/Food" + (object) index).GetComponent<UnityEngine.UI.Image>());
    }

    public void Update()
    {
        if (this.Visible)
        {
            this.ShowTime -= UnityEngine.Time.deltaTime;
            if ((double) this.ShowTime < 0.0)
            {
                this.Visible = false;
                this.TargetAlpha = 0.0f;
            }
        }
        this.Fade();
    }

    public void Show(LevelDef data)
    {
        this.Visible = true;
        // showTime is scaled by 0.001, so a value of 3000 gives a 3 second display; each call
        // restarts the countdown.
        this.ShowTime = (float) LevelConfig.showTime * 0.001f;
        this.TargetAlpha = 1f;
        if (!this.TROOT.activeInHierarchy)
            this.TROOT.SetActive(true);
        for (int index = 0; index < this.FOODS.Count; ++index)
        {
            // Every slot is hidden first, so slots past the icon count stay hidden; a level with
            // more than five icons shows only the first five.
            this.FOODS[index].gameObject.SetActive(false);
            if (index < data.FoodIcon.Length)
            {
                string foodIcon = data.FoodIcon[index];
                this.FOODS[index].sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.ICON, AssetPathUtil.GetUI("FoodIcon/" + foodIcon));
                this.FOODS[index].gameObject.SetActive(true);
            }
        }
    }

    private void Fade()
    {
        for (int index = 0; index < this.IMAGES.Length; ++index)
        {
            if (this.IMAGES[index].color.a != this.TargetAlpha)
            {
                this.color = this.IMAGES[index].color;
                this.color.a = UnityEngine.Mathf.SmoothDamp(this.color.a, this.TargetAlpha, ref this.V, 0.2f);
                this.IMAGES[index].color = this.color;
            }
        }
    }
}
