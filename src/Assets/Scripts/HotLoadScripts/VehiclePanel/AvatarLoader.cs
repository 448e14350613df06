/*
 * Loads a vehicle or actor model for an id and places it under a given parent transform. StartLoad
 * gives up the previous model, then tries the static per-id pool through GetAvatar, or else
 * requests the resource asynchronously. The path for that request is chosen by avatarType.
 * loadVersion makes sure only the newest request's callback takes effect. A freshly loaded
 * instance has its renderers' sorting order raised, and every model then goes through InitAvatar
 * for position, scale, rotation and layer. CacheAvatar destroys the object it is given and adds
 * nothing to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

class AvatarLoader
{
    private AvatarType avatarType;
    private int id;
    private Transform parent;
    private GameObject avatar;
    private int loadVersion;
    /// <summary>
    /// A value of 0 or less means InitAvatar falls back to a scale of 100.
    /// </summary>
    public float scale;
    /// <summary>
    /// Added to each renderer's sortingOrder on load, e.g. an order of 0 becomes 10.
    /// </summary>
    private readonly int defaultSortLayer = 10;
    /// <summary>
    /// When left empty, the model keeps the layers it was instantiated with.
    /// </summary>
    public string layerName = string.Empty;

    public AvatarLoader(AvatarType avatarType, Transform parent)
    {
        this.avatarType = avatarType;
        this.parent = parent;
    }

    // {avatarId:[avatar]}
    private static Dictionary<int, List<GameObject>> cacheAvatarList = new Dictionary<int, List<GameObject>>();

    /// <summary>
    /// Destroys every pooled object for every id and then empties the pool.
    /// </summary>
    public static void ClearCache() {
        foreach (var id in cacheAvatarList.Keys) {
            var list = cacheAvatarList[id];
            for (int i = 0; i < list.Count; i++)
            {
                var avatar = list[i];
                GameObject.Destroy(avatar);
            }
        }
        cacheAvatarList.Clear();
    }

    /// <summary>
    /// Takes the first pooled object for the id, removes it from the list and reactivates it.
    /// Returns null when the id has no list or its list is empty.
    /// </summary>
    public static GameObject GetAvatar(int id) {
        if (cacheAvatarList.ContainsKey(id)) 
        {
            var avatarList = cacheAvatarList[id];
            if (avatarList.Count > 0)
            {
                var avatar = avatarList[0];
                avatarList.RemoveAt(0);
                avatar.SetActive(true);
                return avatar;
            }
            else
            {
                return null;
            }
        }
        else { return null; }
    }

    public static void CacheAvatar(int id, GameObject avatar) {
        GameObject.Destroy(avatar);
    }

    public void StartLoad(int id) {
        // Ids of 0 or less are ignored and the current model stays as it is.
        if (id <= 0) { return; }

        if (this.id > 0 && this.avatar != null)
        {
            CacheAvatar(this.id, this.avatar);
        }
        this.id = id;
        // Example: StartLoad(3) and then StartLoad(5) before 3 arrives leaves loadVersion at 2, so
        // the callback for 3 sees version 1 and does nothing.
        var version = ++loadVersion;
        avatar = GetAvatar(id);
        if (avatar == null)
        {
            var path = string.Empty;
            switch (avatarType)
            {
                case AvatarType.bottomVehicle:
                    path = AssetPathUtil.GetModel("Vehicle/" + id);
                    break;
                case AvatarType.actor:
                    path = AssetPathUtil.GetModel("Actor/" + id);
                    break;
                case AvatarType.topVehicle:
                    path = AssetPathUtil.GetModel("Vehicle/" + id);
                    break;
                default:
                    break;
            }
            ResourceManager.GetResource(path, obj => { if (version == loadVersion) OnAvatarLoadComplete(obj); }, true);
        }
        else {
            InitAvatar();
        }
    }

    private void OnAvatarLoadComplete(object obj) {
        // A new instance is made from the loaded asset; the asset itself is not placed in the
        // scene.
        avatar = MonoBehaviour.Instantiate(obj as GameObject);
        var renders = avatar.GetComponentsInChildren<Renderer>();
        if (renders != null)
        {
            var count = renders.Length;
            for (int i = 0; i < count; i++)
            {
                renders[i].sortingOrder += defaultSortLayer;
            }
        }
        InitAvatar();
    }

    private void InitAvatar()
    {
        avatar.transform.SetParent(parent);
        // X and y are zeroed while the model's own z is kept.
        avatar.transform.localPosition = new Vector3(0, 0, avatar.transform.localPosition.z);
        if (scale > 0)
        {
            avatar.transform.localScale = Vector3.one * scale;
        }
        else
        {
            avatar.transform.localScale = Vector3.one * 100;
        }
        avatar.transform.localRotation = Quaternion.Euler(0, 0, 180);
        if (!string.IsNullOrEmpty(layerName))
        {
            var layer = LayerMask.NameToLayer(layerName);
            RecursiveAndSetLayer(this.avatar, layer);
        }
    }
    /// <summary>
    /// Walks the hierarchy depth-first, setting the layer on the object and on every descendant.
    /// </summary>
    protected void RecursiveAndSetLayer(GameObject gameObject, int layer)
    {
        if (gameObject != null) {
            gameObject.layer = layer;
            foreach (Transform child in gameObject.transform)
            {
                RecursiveAndSetLayer(child.gameObject, layer);
            }
        }
    }
}
