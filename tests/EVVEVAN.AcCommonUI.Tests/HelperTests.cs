/*
 * Tests the two ways a live page gets its configuration: LivePageHelper asks a LivePageService at
 * TestHost's served url by the posting's guid, and ScribbleLiveHelper reads ConfigurationVcms XML
 * from the article's code components. Both throw NoScribbleConfigurationException when no
 * configuration is found.
 */
using System;
using System.Linq;
using EVVEVAN.AcCommonUI.Exceptions;
using EVVEVAN.AcCommonUI.Helpers;
using EVVEVAN.AcCommonUI.Helpers.LivePage;
using EVVEVAN.AcCommonUI.Models.LivePage;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;
using Xunit;

namespace EVVEVAN.AcCommonUI.Tests
{
	public class HelperTests
	{
		[Fact]
		public void LivePageViewModelTakesTheConfigurationOfThePosting()
		{
			var guid = Guid.NewGuid();
			var view = new ViewBase { PageTitle = "Storm", PostingGuid = guid.ToString(), Article = new Article() };
			var images = new[] { new ImageInfo { ImageUrl = "tv.jpg" }, new ImageInfo { ImageUrl = "radio.jpg" } };
			var service = new LivePageService(TestHost.ServiceUrl + "livepage");
			// The handler answers JSON only for this guid's path and null for any other, which is
			// how the second call below finds no configuration.
			using (TestHost.Serve(r => r.Url.AbsolutePath == "/livepage/" + guid ? @"{ ""ScribbleId"": ""1002"", ""PlayerEnabled"": true,
				""PlayerConfiguration"": [ { ""PlayerSlug"": ""video#dr1"" }, { ""PlayerSlug"": ""audio#p4"" } ] }" : null))
			{
				var model = LivePageHelper.GetLivePageViewModel(view, images, service);
				Assert.Equal("Storm", model.PageTitle);
				Assert.Equal("1002", model.LivePageConfiguration.ScribbleId);
				// One video slug and one audio slug together give MediaType.RadioTv.
				Assert.Equal(MediaType.RadioTv, model.LivePageConfiguration.MediaType);
				// The images are paired with the player configurations in order: tv.jpg with the
				// first, radio.jpg with the second.
				Assert.Equal(images, model.LivePageConfiguration.PlayerConfiguration.Select(p => p.PlayerImage));
				Assert.Equal(TestHost.ServiceUrl + "livepage/social/html/" + guid, model.SocialApiUrl);

				view.PostingGuid = Guid.NewGuid().ToString();
				Assert.Throws<NoScribbleConfigurationException>(() => LivePageHelper.GetLivePageViewModel(view, images, service));
			}
		}

		[Fact]
		public void GenerateLiveArticleReadsTheConfigurationOfTheCodeComponent()
		{
			var article = new Article();
			article.CodeComponents.Add(new CodeComponent { CodeContent = "<p>intro</p>" });
			var view = new ViewBase { PageTitle = "Valg", Article = article };
			// A code component holding only HTML carries no configuration, so the helper throws.
			Assert.Throws<NoScribbleConfigurationException>(() => ScribbleLiveHelper.GenerateLiveArticle(view));

			// The configuration sits in the second code component, so the helper must look beyond
			// the first.
			article.CodeComponents.Add(new CodeComponent { CodeContent = "<ConfigurationVcms><NewsContent><LiveArticle><Scribble><EventId>1001</EventId></Scribble>" +
				"<SocialSyndication><Header>Socialt</Header><SocialSyndicationSources><SocialSyndicationSource><Source>twitter-nyheder</Source></SocialSyndicationSource></SocialSyndicationSources></SocialSyndication>" +
				"</LiveArticle></NewsContent></ConfigurationVcms>" });
			var live = ScribbleLiveHelper.GenerateLiveArticle(view);
			// The live article keeps the same Article instance rather than a copy.
			Assert.Same(article, live.Article);
			Assert.Equal("Valg", live.PageTitle);
			var content = live.ConfigurationVcms.NewsContent.LiveArticle;
			Assert.Equal(1001, content.Scribble.EventId);
			Assert.Equal("twitter-nyheder", content.SocialSyndication.SocialSyndicationSources.Single().Source);
		}
	}
}
