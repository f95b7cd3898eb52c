/*
 * Gives the tests a routed area, mocked POST requests for controllers, and a local HTTP server at
 * a fixed address. Routes is filled once, in the static constructor. Tests run one at a time,
 * which Serve's single fixed port needs.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Moq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVVEVAN.AcCommonUI.Tests
{
	/// <summary>What the host does for the tests: the area registration, the controllers' request, a server for outside services.</summary>
	public static class TestHost
	{
		public const string ServiceUrl = "http://127.0.0.1:18091/";
		public static readonly RouteCollection Routes = new RouteCollection();

		/// <summary>
		/// Runs once, before TestHost is first used; the empty Start only makes sure it has run.
		/// </summary>
		static TestHost()
		{
			new AccCommonAreaRegistration().RegisterArea(new AreaRegistrationContext("AccCommon", Routes));
		}

		/// <summary>Runs the area registration, once.</summary>
		public static void Start()
		{
		}

		/// <summary>
		/// Resolves file against the test run's base directory, not the current directory.
		/// </summary>
		public static string Data(string file)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
		}

		public static T InRequest<T>(T controller, string clientIp = "10.1.2.3", string contentType = null, byte[] body = null) where T : Controller
		{
			var request = new Mock<HttpRequestBase>();
			request.Setup(r => r.Headers).Returns(new NameValueCollection());
			request.Setup(r => r.UserHostAddress).Returns(clientIp);
			request.Setup(r => r.HttpMethod).Returns("POST");
			request.Setup(r => r.ContentType).Returns(contentType);
			// A null body gives an empty stream.
			request.Setup(r => r.InputStream).Returns(new MemoryStream(body ?? new byte[0]));
			// DefaultValue.Mock makes unset members such as Response return mocks instead of null.
			var context = new Mock<HttpContextBase> { DefaultValue = DefaultValue.Mock };
			context.Setup(c => c.Request).Returns(request.Object);
			controller.ControllerContext = new ControllerContext(context.Object, new RouteData(), controller);
			return controller;
		}

		/// <summary>Answers each request at ServiceUrl with answer's text, or 404 where it gives null, until disposed.</summary>
		public static IDisposable Serve(Func<HttpListenerRequest, string> answer)
		{
			var listener = new HttpListener();
			listener.Prefixes.Add(ServiceUrl);
			listener.Start();
			// The loop serves one request at a time and handles nothing once the listener is
			// disposed.
			Task.Run(() =>
			{
				while (true)
				{
					var context = listener.GetContext();
					var text = answer(context.Request);
					context.Response.StatusCode = text == null ? 404 : 200;
					var bytes = System.Text.Encoding.UTF8.GetBytes(text ?? "");
					context.Response.OutputStream.Write(bytes, 0, bytes.Length);
					context.Response.Close();
				}
			});
			// Disposing the listener closes it and frees ServiceUrl for the next Serve.
			return listener;
		}
	}
}
