using System;

namespace EVVEVAN.AcCommonUI.Models.LivePage
{
    /// <summary>
    /// A SocialMediaItem, fetched from the Social Api
    /// </summary>
    public class SocialMediaItem
    {
        /// <summary>
        /// Author of the post - Name can be overwritten
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// The socialmedia content
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Date and time of the posting
        /// </summary>
        public DateTime Posted { get; set; }
        
        /// <summary>
        /// Url to the Authors photo
        /// </summary>
        public string AuthorImageUrl { get; set; }

        /// <summary>
        /// Url to the image in the social media post
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// Url the user's page at the socialmedia source
        /// </summary>
        public string UserUrl { get; set; }

        /// <summary>
        /// Direct Url to the post
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Media Source Type (Twitter, Instagram, Facebook)
        /// </summary>
        public string SourceType { get; set; }
    }
}
