/*
 * Checks that the area registration and the local route table both send one path to the same area,
 * controller and action, and that the object maps work after a reset.
 */
using System.Web;
using System.Web.Routing;
using AutoMapper;
using EVVEVAN.AcCommonUI.Models.ScribbleLive;
using EVVEVAN.Sosy.Model;
using Moq;
using Xunit;

namespace EVVEVAN.AcCommonUI.Tests
{
	public class StartupTests
	{
		[Fact]
		public void AreaRegistrationAndLocalRoutesMapTheControllersAndStartTheMaps()
		{
			TestHost.Start();
			var local = new RouteCollection();
			Mapper.Reset(); // AutoMapper 8 starts once a process: a host takes one of the two ways
			LocalRoutes.RegisterRoutes(local, GetType().Assembly);
			foreach (var routes in new[] { TestHost.Routes, local })
			{
				var context = new Mock<HttpContextBase>();
				// Moq builds the Request mock from this chained setup.
				context.Setup(c => c.Request.AppRelativeCurrentExecutionFilePath).Returns("~/AccCommon/Scribble/LiveBox");
				var route = routes.GetRouteData(context.Object);
				Assert.Equal("Scribble", route.Values["controller"]);
				Assert.Equal("LiveBox", route.Values["action"]);
				Assert.Equal("AccCommon", route.DataTokens["area"]);
			}
			// The maps were reset before the route registration, so a later call must set them up
			// again for this to pass.
			Assert.Equal("Valg", Mapper.Map<ScribbleFeed>(new ScribbleEvent { Title = "Valg" }).FeedName);
		}
	}
}
