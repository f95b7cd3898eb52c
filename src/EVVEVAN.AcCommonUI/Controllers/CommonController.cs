/*
 * Renders the action's default view without passing it a model.
 */
using System.Web.Mvc;
using DRCMSRedesign.Contracts;

namespace EVVEVAN.AcCommonUI.Controllers
{
	public class CommonController : Controller
	{ 
		public ActionResult Index(ArticleWrapper articleWrapper)
		{
			return View();
		}
	}
}
