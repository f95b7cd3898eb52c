/*
 * Lays out social postings in columns and lets the page poll for new ones. Index fetches up to 5
 * postings per source, splits them into columns of five and writes an update request string. The
 * page sends that string back to Update. Update fetches the same sources again, counts postings
 * newer than the ids in the string, and returns either that count or the rebuilt model as JSON.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using AutoMapper;
using EVVEVAN.AcCommonUI.Models;
using EVVEVAN.AcCommonUI.Models.ScribbleLive;
using EVVEVAN.Common.Web.Mvc.Util;
using EVVEVAN.Sosy.Contract;
using EVVEVAN.Sosy.Model;

namespace EVVEVAN.AcCommonUI.Controllers
{
	public class SocialSyndicationController : Controller
	{
		private readonly ISyndicationNodeService _syndicationNodeService;

		public SocialSyndicationController(ISyndicationNodeService syndicationNodeService)
		{
			_syndicationNodeService = syndicationNodeService;
		}

		public ActionResult Index(SocialSyndication socialSyndication)
		{
			var model = new SocialSyndicationViewModel()
			{
				Columns = new List<Column>()
			};

			// Each source adds "postId;source;parser;type|" to the string; postId is the id of the
			// first fetched posting, or 0 when none came back.
			var updateRequestString = "";

			//Create updaterequeststring:
			foreach (var socialSyndicationSource in socialSyndication.SocialSyndicationSources)
			{
				var socialPosts = _syndicationNodeService.GetPostings(socialSyndicationSource.Source, 5, 0, null).ToList();
				//int postId, string source, string parser, string type
				var postId = socialPosts.FirstOrDefault() != null ? socialPosts.First().PostingID : 0;
				updateRequestString += postId + ";" + socialSyndicationSource.Source + ";" + socialSyndicationSource.Parser + ";" + socialSyndicationSource.Type + "|";

				// The column count is the posting count divided by five and rounded. With 2
				// postings, round(0.4) = 0 columns, so the source shows nothing; with 3 postings,
				// round(0.6) = 1 column.
				var columns = (int)System.Math.Round(socialPosts.Count / 5d);

				for (var i = 1; i <= columns; i++)
				{
					// Only a source's first column carries its header; column i takes postings
					// (i-1)*5 through i*5-1.
					model.Columns.Add(
						new Column()
						{
							Header = i == 1 ? socialSyndicationSource.Header : null,
							Posts = Mapper.Map<List<Post>>(socialPosts.Skip((i - 1) * 5).Take(5))
						}
					);
				}
			}

			model.TotalColumns = model.Columns.Count;
			model.UpdateRequestString = updateRequestString;

			return View("Index", model);
		}

		public ActionResult Update(string sourceString, bool returnData = false)
		{
			var socialSyndication = new SocialSyndication()
			{
				SocialSyndicationSources = new List<SocialSyndicationSource>()
			};

			// A string such as "42;a;b;c|" splits into "42;a;b;c" and a trailing empty piece. The
			// empty piece has a single field and is skipped. Entries that are kept need all four
			// fields and a numeric id.
			foreach (var source in sourceString.Split('|'))
			{
				var values = source.Split(';');
				if (values.Count() > 1)
				{
					// The string carries no header, so the columns that Update builds have null
					// headers.
					socialSyndication.SocialSyndicationSources.Add(new SocialSyndicationSource { LatestPostId = int.Parse(values[0]), Source = values[1], Parser = values[2], Type = values[3] });
				}
			}

			var model = new SocialSyndicationViewModel()
			{
				Columns = new List<Column>()
			};

			var totalNewPost = 0;
			var updateString = "";

			foreach (var socialSyndicationSource in socialSyndication.SocialSyndicationSources)
			{
				var socialPosts = _syndicationNodeService.GetPostings(
					socialSyndicationSource.Source,
					5, 0, null).ToList();
				totalNewPost += socialPosts.Count(p => p.PostingID > socialSyndicationSource.LatestPostId);
				var postId = socialPosts.FirstOrDefault() != null ? socialPosts.First().PostingID : 0;
				updateString += postId + ";" + socialSyndicationSource.Source + ";" + socialSyndicationSource.Parser + ";" + socialSyndicationSource.Type + "|";

				var columns = (int)System.Math.Round(socialPosts.Count / 5d);

				for (var i = 1; i <= columns; i++)
				{
					model.Columns.Add(
						new Column()
						{
							Header = i == 1 ? socialSyndicationSource.Header : null,
							Posts = Mapper.Map<List<Post>>(socialPosts.Skip((i - 1) * 5).Take(5))
						}
					);
				}
			}

			model.TotalColumns = model.Columns.Count;
			model.UpdateRequestString = updateString;

			return returnData ? Json(model, JsonRequestBehavior.AllowGet) : Json(new Update { TotalNewPost = totalNewPost }, JsonRequestBehavior.AllowGet);
		}
	}
}
