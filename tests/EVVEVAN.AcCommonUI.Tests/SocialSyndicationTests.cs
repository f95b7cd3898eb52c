/*
 * Tests SocialSyndicationController over a SyndicationNodeService that reads its postings from
 * sosy.json. Index builds one column per source and an update string; Update reads that string
 * back to count or rebuild.
 */
using System.Linq;
using System.Web.Mvc;
using EVVEVAN.AcCommonUI.Controllers;
using EVVEVAN.AcCommonUI.Models;
using EVVEVAN.AcCommonUI.Models.ScribbleLive;
using EVVEVAN.Sosy.Contract;
using Xunit;

namespace EVVEVAN.AcCommonUI.Tests
{
	public class SocialSyndicationTests
	{
		private readonly SocialSyndicationController _controller = TestHost.InRequest(new SocialSyndicationController(new SyndicationNodeService(TestHost.Data("sosy.json"))));

		[Fact]
		public void IndexGivesAColumnOfFivePostsPerSourceAndTheUpdateString()
		{
			var syndication = new SocialSyndication();
			syndication.SocialSyndicationSources.Add(new SocialSyndicationSource { Header = "Twitter", Source = "twitter-nyheder", Parser = "twitter", Type = "t" });
			syndication.SocialSyndicationSources.Add(new SocialSyndicationSource { Header = "Instagram", Source = "instagram-vest", Parser = "instagram", Type = "i" });

			var result = (ViewResult)_controller.Index(syndication);
			var model = (SocialSyndicationViewModel)result.Model;
			Assert.Equal("Index", result.ViewName);
			Assert.Equal(2, model.TotalColumns);
			Assert.Equal(new[] { "Twitter", "Instagram" }, model.Columns.Select(c => c.Header));
			// Each column holds the source's five newest postings, newest first.
			Assert.Equal(new[] { 106, 105, 104, 103, 102 }, model.Columns[0].Posts.Select(p => p.PostingId));
			// Per source: its newest posting id, source, parser and type joined by ';', each entry
			// ended by '|'.
			Assert.Equal("106;twitter-nyheder;twitter;t|205;instagram-vest;instagram;i|", model.UpdateRequestString);
		}

		[Fact]
		public void UpdateCountsThePostingsNewerThanEachSourcesLatestOrGivesTheModel()
		{
			const string sources = "104;twitter-nyheder;twitter;t|203;instagram-vest;instagram;i|";
			// Trace: postings newer than 104 are 105 and 106, newer than 203 are 204 and 205, so 2
			// + 2 = 4.
			Assert.Equal(4, ((Update)((JsonResult)_controller.Update(sources)).Data).TotalNewPost);

			// With the second argument true, the data is the full view model, carrying the same
			// update string that Index gives.
			var model = (SocialSyndicationViewModel)((JsonResult)_controller.Update(sources, true)).Data;
			Assert.Equal(2, model.TotalColumns);
			Assert.Equal("106;twitter-nyheder;twitter;t|205;instagram-vest;instagram;i|", model.UpdateRequestString);
		}
	}
}
