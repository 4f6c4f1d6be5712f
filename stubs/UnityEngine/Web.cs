// Stand-in for the Unity engine: WWW (a real, synchronous HTTP request) and WWWForm.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly byte[] bytes = new byte[0];

		public WWW(string url) : this(url, null) { }

		// Characters below 0x21 or above 0x7e are percent-escaped; a form makes it a POST.
		public WWW(string url, WWWForm form)
		{
			text = "";
			try
			{
				var sb = new StringBuilder();
				foreach (byte b in Encoding.UTF8.GetBytes(url))
					if (b < 0x21 || b > 0x7e) sb.Append('%').Append(b.ToString("X2")); else sb.Append((char)b);
				var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, sb.ToString());
				if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
				using (var response = client.Send(request))
				{
					var data = response.Content.ReadAsByteArrayAsync().Result;
					if ((int)response.StatusCode >= 400) error = (int)response.StatusCode + " " + response.ReasonPhrase;
					else { bytes = data; text = Encoding.UTF8.GetString(data); }
				}
			}
			catch (Exception e) { error = e.Message; }
		}

		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }

		// The request is done and closed in the constructor, so nothing is left to release.
		public void Dispose() { }

		public Texture2D texture
		{
			get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}
}
