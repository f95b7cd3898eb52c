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
		}
	}


}
