/*
 * Runs HttpTool.GetWebData against a local HttpListener that answers 404, and checks both the
 * bearer header it sends and the failure text it returns. It then checks that
 * WebGL_Mgr.ResourcesLoad hands back a registered prefab whose Text, TextMesh and label renderer
 * now use the manager's font.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using WebGL_JD;
using Xunit;

namespace Lab.Tests
{
	public class WebTests
	{
		/// <summary>
		/// An empty component, only there to run the request coroutine.
		/// </summary>
		class Runner : MonoBehaviour { }

		[Fact]
		public void GetWithAnAnswerOtherThan200GivesTheFailureMessageWebGLMgrLooksFor()
		{
			PlayerLoop.Reset();
			// Listening on port 0 makes the system pick a free port, and the listener is stopped
			// again so HttpListener can bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			using HttpListener server = new HttpListener();
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			string auth = null;
			server.BeginGetContext(ar =>
			{
				HttpListenerContext c = server.EndGetContext(ar);
				auth = c.Request.Headers["Authorization"];
				c.Response.StatusCode = 404;
				c.Response.Close();
			}, null);

			string result = null;
			Runner runner = new GameObject("web").AddComponent<Runner>();
			runner.StartCoroutine(new HttpTool().GetWebData("http://127.0.0.1:" + port + "/key?userID=1&modelID=60", "tok", s => result = s));
			// Steps up to 500 frames 10 ms apart, about 5 s, so the coroutine advances until the
			// callback sets result.
			for (int i = 0; i < 500 && result == null; i++)
			{
				PlayerLoop.Step();
				Thread.Sleep(10);
			}

			Assert.Equal("Bearer tok", auth);
			Assert.StartsWith("请求失败 错误码404", result);
		}

		[Fact]
		public void WebGLMgrGivesLoadedPrefabsTheFontItsInspectorSets()
		{
			PlayerLoop.Reset();
			// The prefab: a UI text and a 3D label with its renderer.
			GameObject prefab = new GameObject("Panel");
			Text text = new GameObject("Text").AddComponent<Text>();
			text.transform.SetParent(prefab.transform);
			TextMesh label = new GameObject("Label").AddComponent<TextMesh>();
			label.gameObject.AddComponent<MeshRenderer>();
			label.transform.SetParent(text.transform);
			// Registered under this name so ResourcesLoad can return this very object, which the
			// Same check relies on.
			Resources.Put("WebFontPanel", prefab);

			// Left inactive: its canvas and panels are private Inspector fields that a test cannot give, and loading needs no Awake.
			GameObject web = new GameObject("WebGL_Mgr");
			web.SetActive(false);
			WebGL_Mgr mgr = web.AddComponent<WebGL_Mgr>();
			mgr.font_Lab = new Font { material = new Material(Shader.Find("GUI/Text Shader")) };
			Assert.Same(prefab, mgr.ResourcesLoad<GameObject>("WebFontPanel"));

			Assert.Same(mgr.font_Lab, text.font);
			Assert.Same(mgr.font_Lab, label.font);
			Assert.Same(mgr.font_Lab.material, label.GetComponent<Renderer>().sharedMaterial);
		}
	}
}
