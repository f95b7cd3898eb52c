/*
 * Carries the data for a section's article-list page: latest news, a headline, and a right column
 * given either as prebuilt HTML or as two article lists.
 */
using EVVEVAN.Web.UI.Model;
using System.Web.Mvc;

namespace EVVEVAN.AcCommonUI.Models
{
	public  class  ArticleListViewModel: ViewBase
	{
		public ArticleList LatestNews = new ArticleList();

        public string SectionHeadline { get; set; }

        public MvcHtmlString RightColumnHtml = MvcHtmlString.Empty;

        public ArticleList RightColumnPrioritized = new ArticleList();

        public ArticleList RightColumnLatestNews = new ArticleList();
        
        public bool isBackdrop { get; set; }
	}
}
