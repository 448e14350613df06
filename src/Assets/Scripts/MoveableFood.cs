/*
 * Food that follows network movement every frame, except when it is disposed, pooled, or heading
 * to a move target.
 */
using UnityEngine;

public class MoveableFood : Food
{
    #region Private Members

    private int _skinID;

    #endregion

    public MoveableFood()
    {
    }

    public override void Update()
    {
        base.Update();

        if (IsDispose || IsCache || _moveTarget != null)
        {
            return;
        }

        NetMoving();
    }

    public void SetSkin(int skinID)
    {
        _skinID = skinID;
    }
}
