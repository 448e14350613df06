/*
 * Loads a sprite prefab by path into this object's Image, releasing the previously requested path
 * when a different one is set, and the current one when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconImage : MonoBehaviour
{
    Image _img;
    string _url;

    void Awake()
    {
        _img = transform.GetComponent<Image>();
    }

    public void SetPath(string url)
    {
        if (!string.IsNullOrEmpty(_url) && url != _url)
        {
            ResourceManager.Release(_url, OnGetResrouce, false);
        }

        _url = url;
        ResourceManager.GetResource(url, OnGetResrouce, false);
    }

    void OnGetResrouce(object obj)
    {
        _img.sprite = (obj as GameObject).GetComponent<SpriteRenderer>().sprite;
    }

    public void OnDestroy()
    {
        ResourceManager.Release(_url, OnGetResrouce, false);
    }
}
