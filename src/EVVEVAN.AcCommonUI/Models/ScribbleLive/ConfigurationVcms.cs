/*
 * Models a nested live-article configuration: ConfigurationVcms holds NewsContent, which holds
 * LiveArticleContent, which in turn holds the Scribble event, social syndication, Contact1212 and
 * player box settings. Each container object is created when its parent is constructed, so a path
 * such as NewsContent.LiveArticle.PlayerBox.Header can be reached without null checks on the
 * containers.
 */
using System.Collections.Generic;

namespace EVVEVAN.AcCommonUI.Models.ScribbleLive
{
	public class  ConfigurationVcms
	{
		public NewsContent NewsContent = new NewsContent();
	}

    public class TwitterBox
    {
        public string Id { get; set; }

        public string Header { get; set; }
    }

    public class ScribbleBoxLive
    {
        public string Header { get; set; }

        public int EventId { get; set; }

        public string Url { get; set; }
    }

    public class NewsContent
    {
        public LiveArticleContent LiveArticle = new LiveArticleContent();
    }

    public class LiveArticleContent
    {
        public Scribble Scribble = new Scribble();
        
        public SocialSyndication SocialSyndication = new SocialSyndication();

        public Contact1212 Contact1212 = new Contact1212();

        public PlayerBox PlayerBox = new PlayerBox();
    }

    public class PlayerBox
    {
        public string ChannelSlugId { get; set; }

        public string Header { get; set; }

        public string Text { get; set; }

        public string Catch { get; set; }

        public string Url { get; set; }

        public string UrlHeader { get; set; }       
    }

    public class Scribble
    {
        public int EventId { get; set; }
    }

    public class SocialSyndication
    {
        public string Header { get; set; }

        /// <summary>
        /// The auto-property initializer creates the list, so sources can be added without creating
        /// it first.
        /// </summary>
        public List<SocialSyndicationSource> SocialSyndicationSources { get; set; } = new List<SocialSyndicationSource>();       
    }

    public class SocialSyndicationSource
    {
        /// <summary>
        /// Nullable, so a source with no latest post id holds null rather than zero.
        /// </summary>
        public int? LatestPostId { get; set; }
        
        public string Header { get; set; }

        public string Source { get; set; }

        public string Parser { get; set; }

        public string Type { get; set; }
    }
}
