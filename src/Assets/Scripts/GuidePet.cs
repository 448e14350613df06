/*
 * Adds empty "head" and "tail" marker objects to a pet once its model loads. They sit at +0.3 and
 * -0.3 on the pet's local x axis and keep those local offsets. The class also lets callers set
 * auto-rotation.
 */
using UnityEngine;
using DG.Tweening;

public class GuidePet : Pet
{
    #region Public Members

    public GameObject Head;
    public GameObject Tail;

    public GuidePet()
    {
    }

    protected override void OnModelInit()
    {
        base.OnModelInit();

        Head = new GameObject();
        Head.name = "head";
        Head.transform.SetParent(transform, false);
        Head.transform.localPosition = new Vector3(0.3f, 0f, 0f);

        Tail = new GameObject();
        Tail.name = "tail";
        Tail.transform.SetParent(transform, false);
        Tail.transform.localPosition = new Vector3(-0.3f, 0f, 0f);
    }

    #endregion

    public bool IsAutoRotating
    {
        set { _isAutoRotating = value; }
    }

    #region Private Fuction
    #endregion

}
