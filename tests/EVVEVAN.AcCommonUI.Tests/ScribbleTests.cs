/*
 * Tests ScribbleController over a ScribbleService that reads its events from scribble.json, with
 * the controller placed in a request by TestHost.InRequest. The feed views, the paging of posts
 * around a source post and the posting of comments are checked on event 1001.
 */
using System.Linq;
using System.Web.Mvc;
using EVVEVAN.AcCommonUI.Controllers;
using EVVEVAN.AcCommonUI.Models.ScribbleLive;
using EVVEVAN.WCMS.Service.ScribbleLive.RestApiService;
using Xunit;

namespace EVVEVAN.AcCommonUI.Tests
{
	public class ScribbleTests
	{
		/// <summary>
		/// xUnit builds this field anew for each test, so a comment posted in one test is not seen
		/// by another.
		/// </summary>
		private readonly ScribbleController _controller = TestHost.InRequest(new ScribbleController(new ScribbleService(TestHost.Data("scribble.json"))));

		[Fact]
		public void LiveBoxShowsAFinishedEventsPostsAndNoneOfALiveOne()
		{
			var result = (ViewResult)_controller.LiveBox(1001);
			var feed = (ScribbleFeed)result.Model;
			Assert.Equal("live-box", result.ViewName);
			Assert.Equal("Valgaften i Esbjerg", feed.FeedName);
			Assert.Equal(new[] { 1, 2, 3, 4 }, feed.Items.Select(i => i.PostId));
			var post = feed.Items.ElementAt(1);
			Assert.Equal("Jens Bak", post.Creator.Name);
			Assert.Equal("http://www.broadcaster.example/media/prognose.jpg", post.Media.Single().Url);
			Assert.Equal("20:15", post.Published);

			// Event 1002 is live, and a live event's box shows no posts.
			Assert.Empty(((ScribbleFeed)((ViewResult)_controller.LiveBox(1002)).Model).Items);
		}

		[Fact]
		public void TopRendersItsView()
		{
			var result = (ViewResult)_controller.Top();
			Assert.Equal("top", result.ViewName);
			Assert.IsType<ScribbleTopViewModel>(result.Model);
		}

		[Fact]
		public void AsyncScribblePostsGivesThePostsBeforeOrAfterTheSourcePost()
		{
			// Forward from post 2 with limit 5: only posts 3 and 4 follow, so two come back.
			var after = (ScribbleFeed)((JsonResult)_controller.AsyncScribblePosts(1001, 2, 5, true)).Data;
			Assert.Equal(new[] { 3, 4 }, after.Items.Select(i => i.PostId));
			// Backward from post 4 (index 3 of posts 1 to 4) with limit 2: start is max(0, 3 - 2)
			// = 1 and count 3 - 1 = 2, giving posts 2 and 3.
			var before = (ScribbleFeed)((JsonResult)_controller.AsyncScribblePosts(1001, 4, 2, false)).Data;
			Assert.Equal(new[] { 2, 3 }, before.Items.Select(i => i.PostId));

			// Post 99 is not in the event; the controller answers with an empty feed whose
			// FeedName is null instead of passing the exception on.
			var unknown = (ScribbleFeed)((JsonResult)_controller.AsyncScribblePosts(1001, 99)).Data;
			Assert.Empty(unknown.Items);
			Assert.Null(unknown.FeedName);
		}

		[Fact]
		public void CommentIsPostedToTheEventWithTheClientsAddress()
		{
			var result = (ScribbleComment)((JsonResult)_controller.Comment(1001, "Ib", "Tak for dækningen")).Data;
			Assert.True(result.IsPosted);
			// The client address handed to the service shows up in its message.
			Assert.Contains("10.1.2.3", result.Message);
			// The comment is added after the event's posts, so it is the feed's last item.
			var comment = ((ScribbleFeed)((ViewResult)_controller.LiveBox(1001)).Model).Items.Last();
			Assert.Equal("Tak for dækningen", comment.PostingText);
			Assert.True(comment.IsComment);
			Assert.Equal("Ib", comment.Creator.Name);

			// Event 4040 does not exist, so nothing is posted.
			Assert.False(((ScribbleComment)((JsonResult)_controller.Comment(4040, "Ib", "Hej")).Data).IsPosted);
		}
	}
}
