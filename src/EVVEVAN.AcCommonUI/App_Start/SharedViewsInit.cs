using System.Web;
using System.Web.Hosting;
using System.Web.Routing;
using EVVEVAN.AcCommonUI.Mvc;

namespace EVVEVAN.AcCommonUI.App_Start
{
	/// <summary>
	/// Registers the embedded-views path provider with ASP.NET at runtime, through the hosting
	/// environment's internal members.
	/// </summary>
	public static class SharedViewsInit
	{
		public static void Init()
		{
			// register the virtual app with MVC
			var virtualPathProvider = new EmbeddedViewsVirtualPathProvider();
			
			// Mono has no such field, but registers through the public method; outside a host (no request) there is nothing to register with
			if (typeof (HostingEnvironment).GetField("_theHostingEnvironment", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic) == null)
			{
				// Without a current request there is nothing to register with, so the provider is
				// dropped.
				if (HttpContext.Current != null)
					HostingEnvironment.RegisterVirtualPathProvider(virtualPathProvider);
				return;
			}

			// Hack to register a virtual path provider at runtime
			var registered = typeof (HostingEnvironment)
				.InvokeMember("_theHostingEnvironment",
					System.Reflection.BindingFlags.Static |
					System.Reflection.BindingFlags.GetField |
					System.Reflection.BindingFlags.NonPublic,
					null,
					null,
					null) as HostingEnvironment;
			if (registered != null)
			{
				// The internal register method is looked up by name; if it is absent, nothing is
				// registered and no error is raised.
				var registerMethod = typeof (HostingEnvironment)
					.GetMethod("RegisterVirtualPathProviderInternal",
						System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
				if (registerMethod != null)
					registerMethod.Invoke(registered, new object[] {virtualPathProvider});
			}
		}
	}
}
