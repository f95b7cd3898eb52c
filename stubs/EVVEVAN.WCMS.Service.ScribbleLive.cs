// Stand-in for the maker's EVVEVAN.WCMS.Service.ScribbleLive library (the ScribbleLive REST API client), written from
// this project's callers. ScribbleService reads its events from a JSON file (scribble.json) and keeps comments in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EVVEVAN.Sosy.Contract;
using EVVEVAN.Sosy.Model;
using Newtonsoft.Json;

namespace EVVEVAN.WCMS.Service.ScribbleLive.RestApiService
{
	public interface IScribbleService
	{
		ScribbleEvent GetEvent(int eventId);
		ScribbleEvent GetPostsFromSourceAndDirection(int eventId, int sourcePostId, int limit, bool directionIsForward);
		PostCommentResult PostComment(int eventId, string userName, string comment, string clientIp);
	}

	public class PostCommentResult
	{
		public bool IsPosted { get; set; }
		public string Message { get; set; }
	}

	public class ScribbleService : IScribbleService
	{
		private readonly List<ScribbleEvent> _events;

		public ScribbleService(string dataFile)
		{
			_events = JsonConvert.DeserializeObject<List<ScribbleEvent>>(File.ReadAllText(dataFile));
		}

		public ScribbleEvent GetEvent(int eventId)
		{
			return _events.FirstOrDefault(e => e.EventId == eventId);
		}

		/// <summary>The event with up to limit of its posts right after (forward) or before the source post, oldest first.</summary>
		public ScribbleEvent GetPostsFromSourceAndDirection(int eventId, int sourcePostId, int limit, bool directionIsForward)
		{
			var scribbleEvent = GetEvent(eventId);
			var posts = scribbleEvent == null ? new List<ScribblePost>() : scribbleEvent.Posts.OrderBy(p => p.Created).ToList();
			var index = posts.FindIndex(p => p.PostID == sourcePostId);
			if (index < 0)
				throw new SourcePostNotFoundException();

			var start = directionIsForward ? index + 1 : Math.Max(0, index - limit);
			var count = directionIsForward ? limit : index - start;
			return new ScribbleEvent
			{
				EventId = scribbleEvent.EventId, Title = scribbleEvent.Title, Created = scribbleEvent.Created,
				IsLive = scribbleEvent.IsLive, IsCommenting = scribbleEvent.IsCommenting,
				Posts = posts.Skip(start).Take(count).ToList()
			};
		}

		public PostCommentResult PostComment(int eventId, string userName, string comment, string clientIp)
		{
			var scribbleEvent = GetEvent(eventId);
			if (scribbleEvent == null)
				return new PostCommentResult { IsPosted = false, Message = "No event " + eventId };

			lock (scribbleEvent)
			{
				scribbleEvent.Posts.Add(new ScribblePost
				{
					PostID = scribbleEvent.Posts.Select(p => p.PostID).DefaultIfEmpty().Max() + 1,
					Content = comment, Created = DateTime.Now, IsComment = true, Creator = new Creator { Name = userName }
				});
			}
			return new PostCommentResult { IsPosted = true, Message = "Comment by " + userName + " from " + clientIp + " posted" };
		}
	}
}
