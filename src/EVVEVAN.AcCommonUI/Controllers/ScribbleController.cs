/*
 * Gives views and scripts access to ScribbleLive event data through the injected IScribbleService.
 * LiveBox renders one event, and AsyncScribblePosts pages posts around a known post for polling
 * clients. Comment posts a reader comment together with the client's IP. Event and post data are
 * mapped with AutoMapper to ScribbleFeed models.
 */
using System.Linq;
using System.Web.Mvc;
using AutoMapper;
using EVVEVAN.AcCommonUI.Models.ScribbleLive;
using EVVEVAN.Common.Web.Mvc.NSCacheFilters;
using EVVEVAN.Common.Web.Mvc.Util;
using EVVEVAN.Sosy.Contract;
using EVVEVAN.WCMS.Service.ScribbleLive.RestApiService;

namespace EVVEVAN.AcCommonUI.Controllers
{
    public class ScribbleController : Controller
    {
        private readonly IScribbleService _scribbleService;

        public ScribbleController(IScribbleService scribbleService)
        {
            _scribbleService = scribbleService;
        }

		[NSCache(Duration = 15)]
        public ActionResult LiveBox(int scribbleEventID)
        {
            var scribble = _scribbleService.GetEvent(scribbleEventID);
            var model = Mapper.Map<ScribbleFeed>(scribble);

            // When IsLive is 1 the items are cleared, so the live box renders without the event's
            // posts.
            if (model.IsLive == 1)
            {
                model.Items = Enumerable.Empty<ScribbleFeedItem>();
            }

            return View("live-box", model);
        }
		 

		[NSNoCache]
		public ActionResult Top()
		{
			return this.View("top", new ScribbleTopViewModel());
		}

		[NSCache(Duration = 5)]
        public ActionResult AsyncScribblePosts(int eventId, int sourcePostId = 0, int limit = 5, bool directionIsForward = false)
        {
            // Limits the request to 6 seconds, so a slow service cannot hold a polling request for
            // long.
            HttpContext.Server.ScriptTimeout = 6;

            try
            {
                // Fetches up to limit posts starting from sourcePostId in the chosen direction;
                // the defaults ask for 5 posts with directionIsForward false.
                var scribble = _scribbleService.GetPostsFromSourceAndDirection(eventId, sourcePostId, limit, directionIsForward);
                var liveBoxFeed = Mapper.Map<ScribbleFeed>(scribble);
                return Json(liveBoxFeed, JsonRequestBehavior.AllowGet);
            }
            catch (SourcePostNotFoundException) // No longer valid, return empty OK response as other clients may have new posts
            {
                return Json(new ScribbleFeed(), JsonRequestBehavior.AllowGet);
            }
        }

		[NSNoCache]
        public ActionResult Comment(int eventId, string userName, string comment)
        {
            // The client IP is sent with the comment, and the service's IsPosted flag and message
            // are returned as JSON.
            var clientIp = HttpRequestHelper.GetClientIp(ControllerContext.HttpContext);
            var commentResult = _scribbleService.PostComment(eventId, userName, comment, clientIp);
			var model = new ScribbleComment()
			{
				IsPosted = commentResult.IsPosted,
				Message = commentResult.Message
			};

			return Json(model, JsonRequestBehavior.AllowGet);
        }
    }
}
