/*
 * Gives a moving food a health bar. OnModelInit creates a FoodUI drawn at the sprite's sorting
 * order, and Online fills the bar to the FoodDef's full hp. UpdateHP then refreshes it, Position
 * moves it with the actor, and Hide hides it too.
 */
using UnityEngine;
using DG.Tweening;

public class BigMushroom : MoveableFood
{
    private FoodUI _foodUI;
    private FoodDef _def;

    public BigMushroom()
    {
    }

    protected override void OnModelInit()
    {
        base.OnModelInit();

        _foodUI = new FoodUI();
        _foodUI.Online();
        _foodUI.canvas.sortingOrder = _render.sortingOrder;
    }

    public override void Online()
    {
        base.Online();
        _foodUI.UpdateHp(_def.hp, _def.hp);
    }

    public override int modelid
    {
        get
        {
            return base.modelid;
        }
        set
        {
            base.modelid = value;
            // Online and UpdateHP both read _def.hp as the maximum, so modelid must be set before
            // either one runs.
            _def = FoodConfig.GetDef(value);
        }
    }

    public void UpdateHP(uint curHp)
    {
        _foodUI.UpdateHp(curHp, _def.hp);
    }
    public override Vector3 Position
    {
        get
        {
            return base.Position;
        }
        set
        {
            base.Position = value;
            _foodUI.TROOT.transform.localPosition = value;
        }
    }
    public override void Hide()
    {
        base.Hide();
        _foodUI.Hide();
    }
}
