using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace EVVEVAN.AcCommonUI
{
	public static class LocalRoutes
	{

		/// <summary>
		/// To be called only if the host application does
		/// not include an AreaRegistration node to the
		/// Global.RegisterRoutins method
		/// </summary>
		/// <param name="routes"></param>
		public static void RegisterRoutes(RouteCollection routes, Assembly originAssembly)
		{
			// Routes only match controllers in this namespace, and UseNamespaceFallback false
			// stops MVC from searching other namespaces.
			var route = routes.MapRoute("AccCommon_default", "AccCommon/{controller}/{action}", new { action = "Index" }, new[] { "EVVEVAN.AcCommonUI.Controllers" });
			// The area data token makes view lookup use this area's folders.
			route.DataTokens["area"] = AccCommonAreaRegistration.Name;
			route.DataTokens["UseNamespaceFallback"] = false;
			// The view provider must be registered before any view in this area is resolved.
			App_Start.SharedViewsInit.Init();
			App_Start.AutoMapperInit.Start();
		}
	}

	/// <summary>
	/// Found by the host's AreaRegistration.RegisterAllAreas()
	/// </summary>
	public class AccCommonAreaRegistration : AreaRegistration
	{
		public const string Name = "AccCommon";

		public override string AreaName
		{
			get { return Name; }
		}

		public override void RegisterArea(AreaRegistrationContext context)
		{
			LocalRoutes.RegisterRoutes(context.Routes, GetType().Assembly);
		}
	}


}
