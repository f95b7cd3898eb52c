<%@ Application Language="C#" %>
<%@ Import Namespace="System.Configuration" %>
<%@ Import Namespace="System.Web.Mvc" %>
<%@ Import Namespace="System.Web.Routing" %>
<%@ Import Namespace="EVVEVAN.AcCommonUI.Controllers" %>
<%@ Import Namespace="EVVEVAN.AcCommonUI.Services" %>
<%@ Import Namespace="EVVEVAN.Sosy.Contract" %>
<%@ Import Namespace="EVVEVAN.WCMS.Service.ScribbleLive.RestApiService" %>
<script runat="server">
	// The host's part: register the area, and build the controllers with the services (the stand-ins of stubs/).
	void Application_Start()
	{
		AreaRegistration.RegisterAllAreas();
		var scribbleService = new ScribbleService(Server.MapPath(ConfigurationManager.AppSettings["ScribbleDataFile"]));
		var syndicationNodeService = new SyndicationNodeService(Server.MapPath(ConfigurationManager.AppSettings["SosyDataFile"]));
		DependencyResolver.SetResolver(type =>
			type == typeof(ChaosController) ? new ChaosController(new ChaosService()) :
			type == typeof(ScribbleController) ? new ScribbleController(scribbleService) :
			type == typeof(SocialSyndicationController) ? (object)new SocialSyndicationController(syndicationNodeService) : null,
			type => new object[0]);
	}
</script>
