/*
 * On first access to Instance, lazily creates one loading panel from the SceneLoadingPanel UI
 * prefab under the top UI layer, and lets callers set its title text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneLoadingPanel : MonoBehaviour
{
    private static SceneLoadingPanel _instance;

    private Text _titleTxt;

    public static SceneLoadingPanel Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = Instantiate(ResourceManager.GetResource(AssetPathUtil.GetUI("SceneLoadingPanel"))) as GameObject;
                go.transform.SetParent(LayerManager.topUILayer, false);
                _instance = go.GetComponent<SceneLoadingPanel>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // Instantiate runs Awake at once on an active object, so TitleTxt is found before Instance
        // returns and SetTitle can use it.
        _titleTxt = transform.FindChild("TitleTxt").GetComponent<Text>();
    }

    public void SetTitle(string title)
    {
        _titleTxt.text = title;
    }
}
