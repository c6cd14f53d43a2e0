// Stand-in for the Unity engine (not the engine itself): WWW and WWWForm over real HTTP (HttpClient, which follows http_proxy).
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly StringBuilder body = new StringBuilder();
		public void AddField(string fieldName, string value)
		{
			if (body.Length > 0) body.Append('&');
			body.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
		}
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public byte[] data => Encoding.UTF8.GetBytes(body.ToString());
	}

	// The request runs to its end in the constructor (timeout 5 s), so a run goes the same way each time.
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = true, Proxy = HttpClient.DefaultProxy })
		{
			Timeout = TimeSpan.FromSeconds(5)
		};

		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, WWWForm form) : this(url, form.data) { }

		WWW(string url, byte[] post)
		{
			try
			{
				var req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (post != null)
				{
					req.Content = new ByteArrayContent(post);
					req.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
				}
				using var resp = client.Send(req);
				var ms = new MemoryStream();
				resp.Content.ReadAsStream().CopyTo(ms);
				bytes = ms.ToArray();
				if ((int)resp.StatusCode >= 400) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
				bytes = new byte[0];
			}
			isDone = true;
		}

		public bool isDone { get; }
		public string error { get; }
		public byte[] bytes { get; }
		public string text { get { var s = Encoding.UTF8.GetString(bytes); return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s; } }
		public string data => text;
		public Texture2D texture { get { var t = new Texture2D(0, 0); LoadImageIntoTexture(t); return t; } }

		// Width and height from the PNG header; anything else gives Unity's 8x8 "?" image.
		public void LoadImageIntoTexture(Texture2D tex)
		{
			var b = bytes;
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
			{
				tex.width = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
				tex.height = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
			}
			else { tex.width = 8; tex.height = 8; }
		}

	}
}
