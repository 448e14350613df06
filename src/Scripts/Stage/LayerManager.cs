/*
 * Builds a single UIRoot from Resources on first use and finds its actor, UI and top-UI layers by
 * child name on every access. ClearLayers destroys all children of the actor layer, from the last
 * index down, then calls ModuleManager.HideAll.
 */
using UnityEngine;

public static class LayerManager
{
    private static Transform _root;

    private static Transform Root
    {
        get
        {
            // Unity's null check also treats a destroyed root as null, so a destroyed UIRoot is
            // rebuilt on the next access.
            if (_root == null)
            {
                GameObject root = Object.Instantiate(Resources.Load<GameObject>(AssetPathUtil.GetUI("UIRoot")));
                root.name = "UIRoot";
                _root = root.transform;
            }
            return _root;
        }
    }

    public static Transform actorLayer
    {
        get { return Root.Find("ActorLayer"); }
    }

    public static Transform uiLayer
    {
        get { return Root.Find("UILayer"); }
    }

    public static Transform topUILayer
    {
        get { return Root.Find("TopUILayer"); }
    }

    public static void ClearLayers()
    {
        Transform layer = actorLayer;
        for (int i = layer.childCount - 1; i >= 0; i--)
            Object.Destroy(layer.GetChild(i).gameObject);
        ModuleManager.HideAll();
    }
}
