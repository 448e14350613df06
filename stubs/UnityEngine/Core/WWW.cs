// Stand-in for Unity's WWW: a real HTTP request (loopback hosts only; file:// read from disk), made at once so it is done when created.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseCookies = false }) { Timeout = TimeSpan.FromSeconds(10) };
		Texture2D tex;

		public WWW(string url) : this(url, null, null)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			bytes = Array.Empty<byte>();
			responseHeaders = new Dictionary<string, string>();
			try
			{
				var uri = new Uri(url);
				if (uri.IsFile)
				{
					bytes = File.ReadAllBytes(uri.LocalPath);
					return;
				}
				// Any host that is not loopback fails here without a request being sent, where
				// Unity's WWW would contact it.
				if (!uri.IsLoopback)
				{
					error = "Cannot resolve destination host";
					return;
				}
				var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				foreach (var h in headers ?? new Dictionary<string, string>())
					if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
					{
						req.Content.Headers.Remove(h.Key);
						req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				using var res = client.Send(req);
				var body = new MemoryStream();
				res.Content.ReadAsStream().CopyTo(body);
				bytes = body.ToArray();
				responseHeaders["STATUS"] = "HTTP/" + res.Version + " " + (int)res.StatusCode + " " + res.ReasonPhrase;
				foreach (var h in res.Headers.Concat(res.Content.Headers))
					responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
				if (!res.IsSuccessStatusCode)
					error = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public string error { get; }
		/// <summary>
		/// Always true because the constructor blocks until the response is read, while Unity's WWW
		/// downloads in the background and is done only later.
		/// </summary>
		public bool isDone => true;
		public byte[] bytes { get; }
		public string text => Encoding.UTF8.GetString(bytes);
		public Dictionary<string, string> responseHeaders { get; }

		public Texture2D texture
		{
			get
			{
				if (tex == null)
				{
					tex = new Texture2D();
					tex.LoadImage(bytes);
				}
				return tex;
			}
		}
	}
}
