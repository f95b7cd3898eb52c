using System;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.AcCommonUI.Models.LivePage
{
    /// <summary>
    /// Every field starts as an empty string or a new ImageInfo, so an unset configuration renders
    /// blanks instead of failing on null. Only Id is a property, and it starts as Guid.Empty.
    /// </summary>
    public class LivePlayerConfiguration
    {
        /// <summary>
        /// Unique Id of the Player configuration
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// The slug used for the player
        /// </summary>
        public string PlayerSlug = string.Empty;

        /// <summary>
        /// Head- or catchline above the player embedded
        /// </summary>
        public string PlayerHeadline = string.Empty;

        /// <summary>
        /// Text below the player box - based on PlayerBox markup
        /// </summary>
        public string PlayerText = string.Empty;

        /// <summary>
        /// Read more link - based on PlayerBox markup
        /// </summary>
        public string PlayerLinkUrl = string.Empty;

        /// <summary>
        /// Teaser image for the player
        /// </summary>
        public ImageInfo PlayerImage = new ImageInfo();

        /// <summary>
        /// This is the url the player will redirect to if javascript not enabled or the browser fails to load the player
        /// </summary>
        public string ReadMoreUrl = string.Empty;
        
    }
}
