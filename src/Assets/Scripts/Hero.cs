/*
 * Adds a direction arrow to a pet. OnModelInit creates the arrow sprite under the buff-effect
 * layer, one sorting step below the body. ChangeSortingOrder keeps it one step below, and
 * SetArrowDir turns it.
 */
using UnityEngine;

public class Hero : Pet
{
    #region Private Members

    private Transform _arrow;
    private SpriteRenderer _arrowRender;

    #endregion

    #region  Override Fuction

    protected override void OnModelInit()
    {
        base.OnModelInit();

        GameObject arrow = new GameObject();
        arrow.name = "arrow";
        _arrow = arrow.transform;
        _arrow.SetParent(_buffEffLayer, false);
        _arrowRender = arrow.AddComponent<SpriteRenderer>();
        _arrowRender.sprite = ResourceManager.GetSpriteFromAtlas(AtlasType.BATTLE_MODEL, AssetPathUtil.GetModel("Other/jiantou"));
        _arrowRender.sortingLayerName = "Actor";
        _arrowRender.sortingOrder = _render.sortingOrder - 1;
    }

    protected override void ChangeSortingOrder()
    {
        base.ChangeSortingOrder();

        _arrowRender.sortingOrder = _render.sortingOrder - 1;
    }

    public override void SetNetMovePos(Vector3 pos, float angle)
    {
        base.SetNetMovePos(pos, angle);
    }

    #endregion

    #region Public Fuction

    public void SetArrowDir(float angle)
    {
        // Negating the angle and subtracting 90 gives the z rotation. For example, 0 gives -90 and
        // 90 gives -180.
        _arrow.localRotation = Quaternion.Euler(0, 0, angle * -1 - 90);
    }
    #endregion
}
