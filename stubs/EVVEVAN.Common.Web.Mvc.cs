// Stand-in for the maker's EVVEVAN.Common.Web.Mvc library (cache filters, request helpers), written from this project's callers.
using System;
using System.Web;
using System.Web.Mvc;

namespace EVVEVAN.Common.Web.Mvc.NSCacheFilters
{
	/// <summary>Lets clients and proxies cache the result for Duration seconds.</summary>
	public class NSCache : ActionFilterAttribute
	{
		public int Duration { get; set; }

		public override void OnResultExecuting(ResultExecutingContext filterContext)
		{
			var cache = filterContext.HttpContext.Response.Cache;
			cache.SetCacheability(HttpCacheability.Public);
			cache.SetExpires(DateTime.Now.AddSeconds(Duration));
			cache.SetMaxAge(TimeSpan.FromSeconds(Duration));
		}
	}

	/// <summary>Forbids caching the result.</summary>
	public class NSNoCache : ActionFilterAttribute
	{
		public override void OnResultExecuting(ResultExecutingContext filterContext)
		{
			filterContext.HttpContext.Response.Cache.SetCacheability(HttpCacheability.NoCache);
			filterContext.HttpContext.Response.Cache.SetNoStore();
		}
	}
}

namespace EVVEVAN.Common.Web.Mvc.Util
{
	public static class HttpRequestHelper
	{
		/// <summary>The client's address: the first of X-Forwarded-For behind a proxy, else the connection's.</summary>
		public static string GetClientIp(HttpContextBase httpContext)
		{
			var forwarded = httpContext.Request.Headers["X-Forwarded-For"];
			return string.IsNullOrEmpty(forwarded) ? httpContext.Request.UserHostAddress : forwarded.Split(',')[0].Trim();
		}
	}
}
