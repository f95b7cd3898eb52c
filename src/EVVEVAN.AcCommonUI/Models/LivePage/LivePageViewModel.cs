using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.AcCommonUI.Models.LivePage
{
	public  class  LivePageViewModel
	{
        public ArticleList RelatedArticles = new ArticleList();

	    public string PageTitle { get; set; }

        public Article Article { get; set; }

        public LivePageConfiguration LivePageConfiguration { get; set; }

        /// <summary>
        /// Set this true in order to make the page render with a light background, dark background is set by default
        ///</summary>
	    public bool isBackdrop { get; set; }

        /// <summary>
        /// Starts empty rather than null, so it can be used in a view before it is set.
        /// </summary>
        public string SocialApiUrl = string.Empty;
	}
}
