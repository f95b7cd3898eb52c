/*
 * View model for a feed with media type, title, link and image URL; the feed field starts as an
 * empty ScribbleFeed instance.
 */
#region Using Directives
#endregion


namespace EVVEVAN.AcCommonUI.Models.ScribbleLive
{
    public class ScribbleTopViewModel
    {
        public ScribbleFeed ScribbleFeed = new ScribbleFeed();
        public string MediaType { get; set; }
        public string Title { get; set; }
        public string Link { get; set; }
        public string ImageUrl { get; set; }
        
    }
}
