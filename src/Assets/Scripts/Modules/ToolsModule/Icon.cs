/*
 * Shows a sprite on a child named Image, either looked up at once from an atlas or copied from a
 * prefab that ResourceManager loads with a callback. The last path requested is kept so OnDestroy
 * can release it with the same callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class Icon : MonoBehaviour
{
    protected Image _img;
    private string _resPath;

    public void Awake()
    {
        this.OnInit();
    }

    /// <summary>
    /// Virtual so a subclass can find its own children after calling this base.
    /// </summary>
    protected virtual void OnInit()
    {
        _img = this.transform.FindChild("Image").GetComponent<Image> ();
    }

    public void LoadSprite(string atlasType, string resPath)
    {
        _resPath = resPath;
        _img.sprite = ResourceManager.GetSpriteFromAtlas(atlasType, resPath);
    }

    public void LoadSpriteSync(string resPath)
    {
        _resPath = resPath;
        ResourceManager.GetResource(resPath, OnLoadComplete);
    }
    
    private void OnLoadComplete(object content)
    {
        GameObject go = content as GameObject;
        Image img = go.GetComponent<Image>();

        if (img != null)
            _img.sprite = img.sprite;
    }

    public void OnDestroy()
    {
        // Releases the path and callback of the last load, whichever method made it.
        ResourceManager.Release(_resPath, OnLoadComplete);
    }
}
