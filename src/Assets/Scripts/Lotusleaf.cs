/*
 * A moving food whose model gets a random z rotation between 0 and 360 degrees at init, so each
 * leaf faces a different way.
 */
using UnityEngine;
using DG.Tweening;

public class Lotusleaf : MoveableFood
{
    #region Ctor && Dctor

    public Lotusleaf()
    {
    }

    #endregion

    #region Public Fuction
    #endregion

    #region Override Fuction

    protected override void OnModelInit()
    {
        base.OnModelInit();

        _model.transform.Rotate(0, 0, Random.Range(0.0f, 360.0f));
    }

    #endregion

    #region Private Fuction
    #endregion
}
