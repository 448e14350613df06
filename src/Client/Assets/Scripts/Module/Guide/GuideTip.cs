/*
 * Manages a single lazily created tip panel. Show resizes, repositions and attaches it under the
 * UI layer, and Hide detaches it without destroying it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideTip
{
    private static Transform _ui;

    /// <summary>
    /// Instantiates the prefab on first access and caches its Text, so _txt is only valid once UI
    /// has been read.
    /// </summary>
    private static Transform UI
    {
        get
        {
            if (_ui == null)
            {
                GameObject prefab = (GameObject)ResourceManager.GetResource(AssetPathUtil.GetUI("Guide/GuideTip"));
                _ui = GameObject.Instantiate(prefab).transform;
                _txt = _ui.FindChild("Text").GetComponent<Text>();
            }
            return _ui;
        }
    }

    private static Text _txt;

    public static void Show(string txt, float w = 300, float h = 111, float time = 2f)
    {
        // Reads UI before touching _txt, which creates the panel on the first Show.
        UIUtil.SetSize(UI.GetComponent<RectTransform>(), w, h);
        _txt.text = txt;
        UI.localPosition = new Vector3(75, 50);
        UI.localScale = Vector3.one;
        UI.SetParent(LayerManager.uiLayer, false);
    }

    public static void Hide()
    {
        UI.SetParent(null);
    }
}
