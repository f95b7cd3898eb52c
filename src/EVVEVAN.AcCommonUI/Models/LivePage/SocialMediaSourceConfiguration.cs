using EVVEVAN.Web.UI.Model;
using System;
using System.Collections.Generic;

namespace EVVEVAN.AcCommonUI.Models.LivePage
{
    /// <summary>
    /// Configuration for a social media source
    /// </summary>
    public class SocialMediaSourceConfiguration
    {
        /// <summary>
        /// SocialMediaItems starts as an empty list, so a source with nothing fetched can still be
        /// enumerated. Headline and Source start null, and both flags start false. The setter can
        /// still replace the list with null.
        /// </summary>
        public SocialMediaSourceConfiguration()
        {
            SocialMediaItems = new List<SocialMediaItem>();
        }
        /// <summary>
        /// Unique Id of the source
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Headline for the whole aside with social media accouns
        /// </summary>
        public string Headline { get; set; }

        /// <summary>
        /// The saocial media source: Twitter, Instagram, Facebook etc
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// List of items received from the backend social Api
        /// </summary>
        public IEnumerable<SocialMediaItem> SocialMediaItems { get; set; }

        /// <summary>
        /// Is this social mediathe visible by defined?
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Single? Two?
        /// </summary>
        public bool IsSingle { get; set; }
    }
}
