/*
 * Builds the live page view model from an article view. The posting GUID selects a configuration
 * from ILivePageService, and that configuration's player list then decides the media type and
 * receives the article's images in order. Exceptions from the service pass through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVVEVAN.AcCommonUI.Models.LivePage;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.AcCommonUI.Helpers.LivePage
{
	public class LivePageHelper
	{
		public static LivePageViewModel GetLivePageViewModel(ViewBase view, IEnumerable<ImageInfo> articleImages, ILivePageService livePageService)
		{
			var livePageViewModel = new LivePageViewModel();
			livePageViewModel.Article = view.Article;
			livePageViewModel.PageTitle = view.PageTitle;

			Guid postingGuid;
			// A GUID that fails to parse stays Guid.Empty; GetLivePageConfiguration then skips the
			// service and returns null.
			Guid.TryParse(view.PostingGuid, out postingGuid);
			
			livePageViewModel.LivePageConfiguration = GetLivePageConfiguration(postingGuid, livePageService, articleImages);
			livePageViewModel.SocialApiUrl = String.Format("{0}social/html/{1}", livePageService.LivePageApiUrl, postingGuid.ToString());

			return livePageViewModel;
		}

		public static LivePageConfiguration GetLivePageConfiguration(Guid postingGuid, ILivePageService livePageService, IEnumerable<ImageInfo> articleImages)
		{
			LivePageConfiguration livePageConfiguration = null;

			if (postingGuid != Guid.Empty)
				livePageConfiguration = livePageService.GetLivePageConfiguration(postingGuid);
			

			// The media type and images are set only for an enabled, non-empty player list.
			if (livePageConfiguration != null && livePageConfiguration.PlayerConfiguration != null && livePageConfiguration.PlayerConfiguration.Any() && livePageConfiguration.PlayerEnabled)
			{
				var video = false;
				var audio = false;

				foreach (var config in livePageConfiguration.PlayerConfiguration)
				{
					if (config.PlayerSlug.Contains("video#"))
					{
						video = true;
					}

					if (config.PlayerSlug.Contains("audio#"))
					{
						audio = true;
					}
				}

				// Any "video#" slug together with any "audio#" slug gives RadioTv, audio alone
				// gives Radio, and everything else gives TV, including slugs that contain neither.
				if (audio && video)
				{
					livePageConfiguration.MediaType = MediaType.RadioTv;
				}
				else if (audio)
				{
					livePageConfiguration.MediaType = MediaType.Radio;
				}
				else
				{
					livePageConfiguration.MediaType = MediaType.TV;
				}

				if (articleImages != null)
				{
					var images = (articleImages as IList<ImageInfo>) ?? articleImages.ToList();
					if (images.Any())
					{
						var count = 0;
						// Players take images by position: with three players and two images, the
						// third player's image is null.
						foreach (var config in livePageConfiguration.PlayerConfiguration)
						{
							config.PlayerImage = images.Skip(count).FirstOrDefault();
							count++;
						}
					}
				}
			}

			return livePageConfiguration;
		}
	}
}
