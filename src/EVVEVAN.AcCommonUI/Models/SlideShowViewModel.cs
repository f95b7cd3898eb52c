/*
 * Holds a slideshow page's slides, other slideshows to browse, and a read-more link.
 */
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.AcCommonUI.Models
{
	public  class  SlideShowViewModel:ViewBase
	{
		public Link ReadMoreLink;
        
		public ArticleList Slides =new ArticleList();

		public ArticleList MoreSlideShows = new ArticleList();		
	}
}
