/*
 * Bundles a live article page's title, article, configuration and related articles; only
 * RelatedArticles starts non-null.
 */
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.AcCommonUI.Models.ScribbleLive
{
	public  class  LiveArticleView
	{
	    public string PageTitle { get; set; }

        public Article Article { get; set; }

        public ConfigurationVcms ConfigurationVcms { get; set; }

		public ArticleList RelatedArticles = new ArticleList();
	}
}
