// Stand-in for UnityEngine.Networking's UnityWebRequest and the WWW class: real requests through .NET's HttpClient, waited on by coroutines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		internal byte[] received;
		public byte[] data => received;
		public string text => received == null ? null : System.Text.Encoding.UTF8.GetString(received);
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler { }

	public class UploadHandler
	{
		internal byte[] payload;
	}

	public sealed class UploadHandlerRaw : UploadHandler
	{
		public UploadHandlerRaw(byte[] data) { payload = data; }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation { }

	public class UnityWebRequest : IDisposable
	{
		internal static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
		readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
		volatile bool done;
		long received, expected = -1;

		readonly string url, method;

		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
		public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };

		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; }
		public UploadHandler uploadHandler { get; set; }
		public long responseCode { get; private set; }
		public string error { get; private set; }
		public bool isDone => done;
		public float downloadProgress => done ? 1f : expected > 0 ? (float)received / expected : 0f;

		public void SetRequestHeader(string name, string value) => headers.Add(new KeyValuePair<string, string>(name, value));

		// The request runs in the background; isDone turns true once the answer (or the failure) is in.
		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			// A second call starts another request here; Unity throws an InvalidOperationException
			// when a request is sent more than once.
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
			Task.Run(async () =>
			{
				try { await Run(); }
				catch (TaskCanceledException) { error = "Request timeout"; }
				catch (HttpRequestException e)
				{
					error = e.HttpRequestError == HttpRequestError.NameResolutionError ? "Cannot resolve destination host"
						: e.HttpRequestError == HttpRequestError.ConnectionError ? "Cannot connect to destination host" : e.Message;
				}
				catch (Exception e) { error = e.Message; }
				done = true;
				op.progress = 1f;
				op.isDone = true;
			});
			return op;
		}

		async Task Run()
		{
			HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), url);
			string contentType = "application/octet-stream";
			foreach (KeyValuePair<string, string> h in headers)
				if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
				else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
			if (uploadHandler != null && uploadHandler.payload != null)
			{
				request.Content = new ByteArrayContent(uploadHandler.payload);
				request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
			}
			using CancellationTokenSource cts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
			using HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cts.Token);
			responseCode = (long)response.StatusCode;
			expected = response.Content.Headers.ContentLength ?? -1;
			MemoryStream body = new MemoryStream();
			using (Stream s = await response.Content.ReadAsStreamAsync(cts.Token))
			{
				byte[] buffer = new byte[16384];
				int n;
				while ((n = await s.ReadAsync(buffer, 0, buffer.Length, cts.Token)) > 0) { body.Write(buffer, 0, n); received += n; }
			}
			if (downloadHandler != null) downloadHandler.received = body.ToArray();
			if (responseCode >= 400) error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
		}

		/// <summary>
		/// Nothing is aborted or released, so a running request carries on; Unity's Dispose aborts
		/// a request still in progress.
		/// </summary>
		public void Dispose() { }
	}
}

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		// No bundle format is read: loading gives no bundle, as Unity does for data it cannot read.
		public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary)
		{
			Debug.LogError("AssetBundle data cannot be loaded in this build");
			return new AssetBundleCreateRequest { isDone = true, progress = 1f };
		}
		public Object LoadAsset(string name) => null;
		public Object LoadAsset(string name, Type type) => null;
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle => null;
	}

	// A file:// address is read at once; any other goes through the same HttpClient as UnityWebRequest.
	public class WWW : CustomYieldInstruction
	{
		volatile bool done;
		byte[] data;
		Texture2D tex;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = url.Substring(7);
				try { data = File.ReadAllBytes(path); }
				catch (Exception e) { error = "Couldn't open file " + path + ": " + e.Message; }
				done = true;
				return;
			}
			Task.Run(async () =>
			{
				try
				{
					using HttpResponseMessage response = await Networking.UnityWebRequest.client.GetAsync(url);
					data = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
				done = true;
			});
		}

		public string url { get; }
		public string error { get; private set; }
		public bool isDone => done;
		public override bool keepWaiting => !done;
		public byte[] bytes => done && data != null ? data : new byte[0];
		public string text => System.Text.Encoding.UTF8.GetString(bytes);
		public int size => bytes.Length;
		/// <summary>
		/// Always null, and unlike AssetBundle.LoadFromMemoryAsync nothing is logged; Unity loads
		/// the bundle from the downloaded bytes.
		/// </summary>
		public AssetBundle assetBundle => null;
		// Data that is not an image gives Unity's small placeholder size.
		public Texture2D texture
		{
			get
			{
				if (tex != null) return tex;
				tex = new Texture2D(2, 2);
				if (!tex.LoadImage(bytes)) tex = new Texture2D(8, 8);
				return tex;
			}
		}
	}
}
