/*
 * Downloads URLs with WWW on a coroutine run by MainEntry.Instance and passes the result to a
 * callback. Successful Picture downloads are cached by URL, so later Load calls answer at once.
 * Unload drops the cache entry and cancels matching pending requests, whose coroutines then end
 * without any callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class LoaderManager
{
    private static Dictionary<string, WWW> _pictures = new Dictionary<string, WWW>();
    private static List<Request> _requests = new List<Request>();

    private class Request
    {
        public string url;
        public EnumResouceType type;
        public Action<object> onComplete;
        public Action<string> onError;
    }

    public static void Load(string url, EnumResouceType type, Action<object> onComplete, Action<string> onError = null)
    {
        WWW www;
        // A cache hit calls onComplete synchronously, before Load returns.
        if (_pictures.TryGetValue(url, out www))
        {
            onComplete(www);
            return;
        }
        Request request = new Request { url = url, type = type, onComplete = onComplete, onError = onError };
        _requests.Add(request);
        MainEntry.Instance.StartCoroutine(Download(request));
    }

    public static void Unload(string url, Action<object> onComplete, Action<string> onError)
    {
        _pictures.Remove(url);
        // Only requests with the same URL and the same onComplete delegate are cancelled; other
        // requests for that URL still complete.
        _requests.RemoveAll(r => r.url == url && r.onComplete == onComplete);
    }

    private static IEnumerator Download(Request request)
    {
        WWW www = new WWW(request.url);
        yield return www;
        // Remove returns false when Unload already dropped this request, so neither callback runs.
        if (!_requests.Remove(request))
            yield break;
        if (!string.IsNullOrEmpty(www.error))
        {
            if (request.onError != null)
                request.onError(www.error);
        }
        else
        {
            if (request.type == EnumResouceType.Picture)
                _pictures[request.url] = www;
            request.onComplete(www);
        }
    }
}
