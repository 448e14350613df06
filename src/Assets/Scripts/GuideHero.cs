/*
 * A GuidePet that adds no behaviour of its own.
 */
using UnityEngine;
using DG.Tweening;

public class GuideHero : GuidePet
{
    #region Public Members

    #endregion

    #region Private Members

    #endregion

    public GuideHero()
    {
    }

    #region Override Fuction
    #endregion

    #region Private Fuction
    #endregion

}
