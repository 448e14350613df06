/*
 * Queues loads and runs them on a later Update of a hidden Loader component, which is created on
 * first use. Each request loads synchronously through Resources and hands the result to its
 * callback, in FIFO order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ResourceManager
{
    private static Loader _loader;

    /// <summary>
    /// "UI/Main" becomes "ui_main".
    /// </summary>
    public static string GetAssetBundleName(string path)
    {
        return path.ToLower().Replace('/', '_');
    }

    /// <summary>
    /// Queues onComplete to run on a later Update with a null result; the names are not read.
    /// </summary>
    public static void Preload(List<string> abNames, Action onComplete)
    {
        Enqueue(null, delegate(object content) { onComplete(); }, delegate { return null; });
    }

    public static UnityEngine.Object GetResource(string path)
    {
        return Resources.Load(path);
    }

    public static void GetResource(string path, Action<object> onLoaded, bool cache = true)
    {
        Enqueue(path, onLoaded, delegate { return Resources.Load(path); });
    }

    public static void GetBinaryResource(string path, Action<object> onLoaded)
    {
        // ChangeExtension with null drops the extension, so "Config/rank.bytes" loads
        // "Config/rank".
        Enqueue(path, onLoaded, delegate { return Resources.Load<TextAsset>(Path.ChangeExtension(path, null)).bytes; });
    }

    public static Sprite GetSpriteFromAtlas(string atlasName, string spritePath)
    {
        return Resources.Load<Sprite>(spritePath);
    }

    /// <summary>
    /// Removes only pending requests that match both the path and the same delegate; loads already
    /// run are unaffected.
    /// </summary>
    public static void Release(string path, Action<object> onLoaded, bool cache = true)
    {
        if (_loader != null)
            _loader.requests.RemoveAll(r => r.path == path && r.onLoaded == onLoaded);
    }

    private static void Enqueue(string path, Action<object> onLoaded, Func<object> load)
    {
        // Unity's == also treats a destroyed loader as null, so a new loader is made, and requests
        // left on the old one never run.
        if (_loader == null)
            _loader = new GameObject("ResourceManager").AddComponent<Loader>();
        _loader.requests.Add(new Request { path = path, onLoaded = onLoaded, load = load });
    }

    private class Request
    {
        public string path;
        public Action<object> onLoaded;
        public Func<object> load;
    }

    private class Loader : MonoBehaviour
    {
        public List<Request> requests = new List<Request>();

        private void Update()
        {
            // The iteration count is fixed at entry, so requests queued by a callback wait for the
            // next frame. The Count check stops early if a callback removes pending requests.
            for (int i = requests.Count; i > 0 && requests.Count > 0; i--)
            {
                Request request = requests[0];
                // The request is removed before its callback runs, so a throwing callback is not
                // retried; the remaining requests run next frame.
                requests.RemoveAt(0);
                request.onLoaded(request.load());
            }
        }
    }
}
