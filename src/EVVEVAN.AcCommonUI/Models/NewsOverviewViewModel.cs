/*
 * Bundles prioritized, recent and topical article lists for a news overview; each list is created
 * up front, so none starts null.
 */
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.AcCommonUI.Models
{
	public  class  NewsOverviewViewModel
	{
		public ArticleList PrioritizedNews = new ArticleList();
		
		public ArticleList RecentNews = new ArticleList();

		public ArticleList CurrentTopics = new ArticleList();
	}
}
