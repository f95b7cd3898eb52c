/*
 * Tests the AutoMapper maps from the CMS page data (ArticleWrapper, Slide, Image,
 * SlideshowElement) to the project's view models, all through the static Mapper. Each test builds
 * its input in memory with the Agent helper and asserts on the mapped model, so no service is
 * involved.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DRCMSRedesign.Contracts;
using EVVEVAN.AcCommonUI.Models;
using EVVEVAN.Web.UI.Model;
using Xunit;

namespace EVVEVAN.AcCommonUI.Tests
{
	/// <summary>The maps that AutoMapperInit starts with the area registration.</summary>
	public class CmsMapTests
	{
		public CmsMapTests()
		{
			// xUnit creates a new instance for each test, so TestHost.Start runs before every
			// test's first Mapper call.
			TestHost.Start();
		}

		private static Agent Agent(string name, params string[] urls)
		{
			return new Agent { Name = name, Postings = urls.Select(u => new AgentPosting { Headline = "Nyhed " + u, Url = u }).ToList() };
		}

		[Fact]
		public void ThemePrioritizesTheTopFocusBoxThenTheLatestNewsNoFocusBoxHolds()
		{
			var wrapper = new ArticleWrapper { Title = "Storm" };
			wrapper.Agents.Add(Agent("Seneste", "/a", "/b", "/c", "/d"));
			wrapper.Agents.Add(Agent("alle", "/alle-nyheder"));
			// Only the postings of this agent are used; its name "x" plays no part.
			wrapper.FocusElements.Add(new FocusElement { Header = "Andet", Postings = Agent("x", "/b").Postings });
			wrapper.FocusElements.Add(new FocusElement { Header = "TOP", Postings = Agent("x", "/c", "/e").Postings });

			var theme = Mapper.Map<ThemeViewModel>(wrapper);
			// Trace: the "TOP" box's /c and /e come first, then "Seneste" minus every url a focus
			// box holds (/b in "Andet", /c in "TOP"), leaving /a and /d; the "TOP" box itself is
			// left out of FocusBoxes.
			Assert.Equal(new[] { "/c", "/e", "/a", "/d" }, theme.Prioritized.Items.Select(i => i.Link.Url));
			Assert.Equal("Nyhed /c", theme.Prioritized.Items.First().Headline);
			Assert.Equal("Andet", theme.FocusBoxes.Single().Header);
			Assert.Equal("/alle-nyheder", theme.AllArticlesLink);
		}

		[Fact]
		public void ArticleListAndSlideShowTakeTheirAgents()
		{
			var wrapper = new ArticleWrapper { Title = "Billeder" };
			wrapper.Agents.Add(Agent("ArticleList", "/a"));
			wrapper.Agents.Add(Agent("2012nytdesign_seneste_sektion", Enumerable.Range(1, 12).Select(i => "/s" + i).ToArray()));
			wrapper.Agents.Add(Agent("2012nytdesign_prioriterede", "/p1", "/p2", "/p3", "/p4"));
			wrapper.Agents.Add(Agent("Flerebilledserier", "/serie"));

			var list = Mapper.Map<ArticleListViewModel>(wrapper);
			Assert.Equal("/a", list.LatestNews.Items.Single().Link.Url);
			// The agent has 12 postings, but the right column keeps 10; the 4 prioritized postings
			// likewise shrink to 3.
			Assert.Equal(10, list.RightColumnLatestNews.Items.Count());
			Assert.Equal(new[] { "/p1", "/p2", "/p3" }, list.RightColumnPrioritized.Items.Select(i => i.Link.Url));

			var slideShow = Mapper.Map<SlideShowViewModel>(wrapper);
			Assert.Equal("Billeder", slideShow.PageTitle);
			Assert.Equal("/serie", slideShow.MoreSlideShows.Items.Single().Link.Url);
		}

		[Fact]
		public void SlidesAndImagesTeaseWithPhotographerAndCopyright()
		{
			var slide = new Slide { Header = "Bølger", ImageText = "Blåvand", Photographer = "Foto: Ib Hansen", Copyright = "DR", ImageUrl = "b.jpg", Width = 800 };
			var item = Mapper.Map<ArticleListItem>(slide);
			Assert.Equal("Bølger", item.Headline);
			Assert.Equal("Blåvand Foto: Ib Hansen  © DR", item.TeaserText);
			Assert.Equal("b.jpg", item.WideAspectImage.ImageUrl);
			// The slide has no alt texts, so AltText must come out as an empty string, not null.
			Assert.Equal("", item.WideAspectImage.AltText);
			Assert.Equal("Blåvand", Mapper.Map<ArticleListItem>(new Image { ImageText = "Blåvand" }).TeaserText);

			var list = Mapper.Map<ArticleList>(new SlideshowElement { Header = "Stormen", Slides = new List<Slide> { slide } });
			Assert.Equal("Stormen", list.Headline);
			Assert.Equal("Bølger", list.Items.Single().Headline);
		}
	}
}
