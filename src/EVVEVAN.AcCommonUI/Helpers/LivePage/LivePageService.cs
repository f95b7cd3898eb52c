/*
 * Fetches a live page configuration as JSON from the base URL plus the posting GUID, then
 * deserializes it with Json.NET.
 */
using System;
using System.Net;
using EVVEVAN.AcCommonUI.Exceptions;
using EVVEVAN.AcCommonUI.Models.LivePage;
using Newtonsoft.Json;

namespace EVVEVAN.AcCommonUI.Helpers.LivePage
{
	public class LivePageService : ILivePageService
	{
		public string LivePageApiUrl { get; private set; }

		public LivePageService(string livePageApiUrl)
		{
			if (string.IsNullOrWhiteSpace(livePageApiUrl))
				throw new ArgumentNullException("livePageApiUrl");

			// A trailing slash is added when it is missing, so a base of ".../api" becomes
			// ".../api/" before the GUID is appended.
			LivePageApiUrl = livePageApiUrl.EndsWith("/", StringComparison.OrdinalIgnoreCase) ? livePageApiUrl : livePageApiUrl + "/";
		}

		public LivePageConfiguration GetLivePageConfiguration(Guid postingGuid)
		{
			try
			{
				using (var client = new LivePageWebClient())
				{
					client.Encoding = System.Text.Encoding.UTF8;
					var uri = LivePageApiUrl + postingGuid.ToString();
					var json = client.DownloadString(uri);

					return JsonConvert.DeserializeObject<LivePageConfiguration>(json);
				}
			}
			catch (WebException webexception)
			{
				var response = webexception.Response as HttpWebResponse;
				if (response != null)
				{
					// A 404 means there is no configuration and throws
					// NoScribbleConfigurationException. Other web errors fall through to the
					// general exception below. Non-web exceptions, such as JSON errors, propagate
					// unchanged.
					if (response.StatusCode == HttpStatusCode.NotFound)
					{
						throw new NoScribbleConfigurationException();
					}
				}
			}
			
			throw new Exception("An error occured trying to get live page configuration");
		}

		private class LivePageWebClient : WebClient
		{
			protected override WebRequest GetWebRequest(Uri uri)
			{
				var request = base.GetWebRequest(uri);
				// Each request times out after 5000 ms.
				request.Timeout = 5000;
				return request;
			}
		}
	}
}
