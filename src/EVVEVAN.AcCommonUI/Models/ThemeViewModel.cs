/*
 * Theme page view model extending ViewBase; every field starts as an empty string, an empty list
 * or a new Article or ArticleList, so views can read them without null checks unless code assigns
 * null.
 */
#region Using Directives
using System.Collections.Generic;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;
#endregion

namespace EVVEVAN.AcCommonUI.Models
{
    public class ThemeViewModel : ViewBase
    {
        
        public string SkinClass = string.Empty;
        
        public string SkinClass2 = string.Empty;
        
        public string AllArticlesLink = string.Empty;

        public ArticleList Prioritized = new ArticleList();

        public ArticleList LatestNews = new ArticleList();

        public Article Special = new Article();

        public ArticleList Focus = new ArticleList();

        public ArticleList Gallery = new ArticleList();

        public List<FocusBox> FocusBoxes = new List<FocusBox>();
    }
}
