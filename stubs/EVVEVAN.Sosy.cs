// Stand-in for the maker's EVVEVAN.Sosy libraries (social syndication: its model, its contract and the syndication
// node service), written from this project's callers. SyndicationNodeService reads its postings from a JSON file (sosy.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EVVEVAN.Sosy.Model;
using Newtonsoft.Json;

namespace EVVEVAN.Sosy.Model
{
	public class ScribbleEvent
	{
		public int EventId { get; set; }
		public string Title { get; set; }
		public DateTime Created { get; set; }
		public int IsLive { get; set; }
		public int IsCommenting { get; set; }
		public List<ScribblePost> Posts = new List<ScribblePost>();
	}

	public enum ScribblePostType
	{
		Text,
		Image,
		Video
	}

	public class ScribblePost
	{
		public int PostID { get; set; }
		public string Content { get; set; }
		public DateTime Created { get; set; }
		public bool IsSticky { get; set; }
		public bool IsComment { get; set; }
		public ScribblePostType Type { get; set; }
		public Creator Creator { get; set; }
		public List<Medium> Media = new List<Medium>();
	}

	public class Creator
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Avatar { get; set; }
	}

	public class Medium
	{
		public string Type { get; set; }
		public string Url { get; set; }
	}

	public class SyndicatedPosting
	{
		public int PostingID { get; set; }
		public DateTime DatePostedUtc { get; set; }
		public string SubjectName { get; set; }
		public string MessageBody { get; set; }
		/// <summary>The source that the posting was syndicated from.</summary>
		public string ResourceName { get; set; }
		public string ParserName { get; set; }
		public string AuthorName { get; set; }
	}
}

namespace EVVEVAN.Sosy.Contract
{
	public interface ISyndicationNodeService
	{
		IEnumerable<SyndicatedPosting> GetPostings(string source, int count, int offset, DateTime? postedSinceUtc);
	}

	public class SourcePostNotFoundException : Exception
	{
	}

	public class SyndicationNodeService : ISyndicationNodeService
	{
		private readonly List<SyndicatedPosting> _postings;

		public SyndicationNodeService(string dataFile)
		{
			_postings = JsonConvert.DeserializeObject<List<SyndicatedPosting>>(File.ReadAllText(dataFile));
		}

		/// <summary>The source's postings, newest first: count of them after the first offset.</summary>
		public IEnumerable<SyndicatedPosting> GetPostings(string source, int count, int offset, DateTime? postedSinceUtc)
		{
			return _postings.Where(p => p.ResourceName == source && (postedSinceUtc == null || p.DatePostedUtc > postedSinceUtc))
				.OrderByDescending(p => p.DatePostedUtc).Skip(offset).Take(count).ToList();
		}
	}
}
