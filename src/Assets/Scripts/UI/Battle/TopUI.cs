/*
 * Builds a UI from the TopUI prefab and shows one emotion object under its Emotion child,
 * destroying it when a countdown runs out. Online must run before ShowEmotion, and the owner must
 * call Update every frame because this is a plain class, not a component.
 */
using UnityEngine;

public class TopUI
{
    public GameObject TROOT;
    public RectTransform EMOTION;

    private GameObject _emo;
    private float _emoTime;

    public void Online()
    {
        TROOT = GameObject.Instantiate((GameObject)ResourceManager.GetResource(AssetPathUtil.GetUI("TopUI")));
        EMOTION = TROOT.transform.FindChild("Emotion") as RectTransform;
        TROOT.transform.SetParent(LayerManager.actorLayer, false);
    }

    public void Update()
    {
        if (_emo != null)
        {
            _emoTime -= Time.deltaTime;
            if (_emoTime <= 0)
            {
                HideEmotion();
            }
        }
    }

    //表情显示到发送者冷却结束
    public void ShowEmotion(Emo emo)
    {
        HideEmotion();
        _emo = GameObject.Instantiate(emo.ShareEmo);
        _emo.transform.SetParent(EMOTION, false);
        _emo.transform.localPosition = Vector3.zero;
        // Example: a MaxCD of 3 hides the emotion about 180 frames later at 60 fps.
        _emoTime = emo.MANAGER.MaxCD;
    }

    public void HideEmotion()
    {
        if (_emo != null)
        {
            GameObject.Destroy(_emo);
            _emo = null;
        }
    }
}
