/*
 * Pulses the child Text's scale between 1 and 1.2, with p advancing 0.1 per frame so one cycle
 * takes about 63 frames.
 */
using UnityEngine;

public class GuideTextScale : MonoBehaviour
{
    private Transform txt;
    private float p;
    void Start()
    {
        txt = transform.FindChild("Text");
    }
    void Update()
    {
        p += 0.1f;
        float s = (Mathf.Sin(p) + 1) / 10f;
        txt.localScale = new Vector3(1f + s, 1f + s);
    }
}
