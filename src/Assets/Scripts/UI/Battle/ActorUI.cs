/*
 * Builds and drives the name plate and bars above an actor. Online instantiates the ActorUI
 * prefab, finds the name text, sex icon, health bar, water effect and timer bar, and parents it to
 * the actor layer; it must run before any other method. UpdateHp sets only a clamped target
 * fraction, and Update eases the shown fraction toward it and ticks the timer bar.
 */
using UnityEngine;
using UnityEngine.UI;
using Logic.Core;

public class ActorUI
{
	public GameObject TROOT;

	public Text TxtName;
    GameObject _waterLakeEffect;
    SpriteRenderer _waterLakeRender;
    Canvas _canvas;
	public float CURRENTHP = 1f;
    public float TARGETHP = 1f;
	public GameObject Hp;
	Image HpBar;
    RectTransform _topContent;
    RectTransform _bottomContent;
    Image _sexIcon;
    Color _maleNameColor;
    Color _femaleNameColor;

	private UIBarTime _timeBar;
	
    public void Online()
    {
        TROOT = GameObject.Instantiate((GameObject)ResourceManager.GetResource(AssetPathUtil.GetUI("ActorUI")));
        _topContent = TROOT.transform.FindChild("TopContent") as RectTransform;
        _bottomContent = TROOT.transform.FindChild("BottomContent") as RectTransform;

        
        TxtName = TROOT.transform.Find("BottomContent/TxtName").GetComponent<Text>();
        _sexIcon = _bottomContent.Find("IconSex").GetComponent<Image>();
        _maleNameColor = TxtName.color;
        // Sex 1 keeps the prefab's text colour; any other value uses this fixed colour.
        _femaleNameColor = new Color(255 / 255f, 207 / 255f, 229 / 255f);
        Hp = TROOT.transform.Find("TopContent/BloodBarUI").gameObject;
        HpBar = Hp.transform.FindChild("Bar").GetComponent<Image>();
        _waterLakeEffect = TROOT.transform.Find("BottomContent/WaterLakeEffect").gameObject;
        _waterLakeRender = _waterLakeEffect.GetComponentInChildren<SpriteRenderer>();
        _canvas = TROOT.GetComponent<Canvas>();
        TROOT.transform.SetParent(LayerManager.actorLayer, false);

		_timeBar = new UIBarTime();
		_timeBar.Online (TROOT.transform.FindChild ("TopContent/ProgressBarUI").gameObject);
    }

	public void Update()
	{
        CheckHpUpdate();

		_timeBar.Update ();
	}

    float V;
    public float V1;
    private void CheckHpUpdate()
    {
        // CURRENTHP is the fraction shown, starting at 1. V1 carries SmoothDamp's velocity between
        // frames.
        if (TARGETHP != CURRENTHP)
        {
            //SmoothDamp方法
            CURRENTHP = Mathf.SmoothDamp(CURRENTHP, TARGETHP, ref V1, 0.1f);

            float apart = Mathf.Abs(TARGETHP - CURRENTHP);
            // SmoothDamp only approaches the target, so the value is snapped once within 0.001.
            // Otherwise the inequality above would never let updates stop.
            if (apart <= 0.001f)
            {
                CURRENTHP = TARGETHP;
            }

            if (CURRENTHP == 1)
            {
                Hp.gameObject.SetActive(false);
            }
            else
            {
                Hp.gameObject.SetActive(true);
            }
            HpBar.fillAmount = CURRENTHP;
        }
    }

    public void SetSortingOrder(int order)
    {
        // The canvas and the water-effect sprite share one order, 9 above the given one.
        _canvas.sortingOrder = order + 9;
        _waterLakeRender.sortingOrder = order + 9;
    }

    public void SetSex(uint sex)
    {
        // The sprite path comes from the sex number, so sex 1 looks up "Icon/1" through
        // AssetPathUtil.GetUI.
        _sexIcon.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_UI, AssetPathUtil.GetUI("Icon/" + sex));
        if (sex == 1)
        {
            TxtName.color = _maleNameColor;
        }
        else
        {
            TxtName.color = _femaleNameColor;
        }
    }


    public void SetTeamID(uint teamid)
    {
        TxtName.color = Color.white;
        // Uses the numeric team ID when TeamConfig has no definition.
        string teamName = teamid.ToString();
        TeamDef def = TeamConfig.GetTeamDef(teamid);
        if (def != null)
        {
            teamName = def.name;
        }
        // Compares with the local player's TeamName, so BattleModel.MyInfo must be set; own and
        // other teams get different tag colours. SetName replaces the whole text, so calling it
        // afterwards drops the tag.
        if (teamid == BattleModel.Ins.MyInfo.TeamName)
        {
            TxtName.text = "<color='#0a66ef'>[" + teamName + "]</color>" + TxtName.text;
        }
        else
        {
            TxtName.text = "<color='#ff4646'>[" + teamName + "]</color>" + TxtName.text;
        }

        _sexIcon.gameObject.SetActive(false);
    }

	public void ShowTimeBar(uint total)
	{
		// The total is treated as milliseconds: 3000 becomes a 3-second countdown in UIBarTime.
		float totalL = total / 1000f;
		_timeBar.Show (totalL);
	}

	public void HideTimeBar()
	{
		_timeBar.Hide ();
	}

    public RectTransform topContent
    {
        get
        {
            return _topContent;
        }
    }
    public RectTransform bottomContent
    {
        get
        {
            return _bottomContent;
        }
    }
    public void Show()
    {
        Show(true);
    }

    public void Show(bool result)
    {
        TROOT.SetActive(result);
    }

    public void Hide()
    {
        Show(false);
    }

    public void SetName(string name)
	{
		TxtName.text = name;
        // Moves the icon left by half the text's preferred width plus 15, so a 100-wide name puts
        // it at x = -65.
        _sexIcon.rectTransform.anchoredPosition = new Vector2(- TxtName.preferredWidth / 2 - 15, 0);
	}


	public void UpdateHp(uint currHp, uint maxHp)
	{
		// Fraction clamped to 0..1; 30 of 120 gives a target of 0.25.
		TARGETHP = currHp / (float)maxHp;
		if (TARGETHP < 0)
			TARGETHP = 0;
		if (TARGETHP > 1f)
			TARGETHP = 1f;

		// The bar starts hidden on the first call. CheckHpUpdate shows it once the shown fraction
		// leaves 1.
		if (first) {
			first = false;
            Hp.gameObject.SetActive(false);
		}
	}
	public bool first=true;

    public void DiveInWaterMode(bool result)
    {
    }
    public void ShowWaterLakeEffect()
    {
        if (_waterLakeEffect != null)
        {
            _waterLakeEffect.SetActive(true);
        }
    }

    public void HideWaterLakeEffect()
    {
        if (_waterLakeEffect != null)
        {
            _waterLakeEffect.SetActive(false);
        }
    }
}
