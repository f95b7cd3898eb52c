using EVVEVAN.Web.UI.Model;
using System;
using System.Collections.Generic;

namespace EVVEVAN.AcCommonUI.Models.LivePage
{
    /// <summary>
    /// Configuration for the Live page
    /// </summary>
    public class LivePageConfiguration
    {
        /// <summary>
        /// Both lists start empty, so a view can enumerate them on a configuration that has not
        /// been filled in. SocialMediaSourceSingle is not created here and stays null until set. A
        /// setter can still put null back into either list.
        /// </summary>
        public LivePageConfiguration()
        {
            PlayerConfiguration = new List<LivePlayerConfiguration>();
            SocialMediaSources = new List<SocialMediaSourceConfiguration>();
        }

        /// <summary>
        /// Id is a field, not a property like the other members.
        /// </summary>
        public Guid Id;

        public string ScribbleId { get; set; }
        public bool PlayerEnabled { get; set; }

        public string EventSummaryHeadline { get; set; }
        public string EventSummaryText { get; set; }

        public string NotifyHeadline { get; set; }
        public string NotifyText { get; set; }
        public string NotifyEmail { get; set; }

        public string SocialMediaHeadline { get; set; }

        public MediaType MediaType { get; set; }

        /// <summary>
        /// Configuration of the players
        /// </summary>
        public IEnumerable<LivePlayerConfiguration> PlayerConfiguration { get; set; }

        /// <summary>
        /// List of social media sources
        /// </summary>
        public IEnumerable<SocialMediaSourceConfiguration> SocialMediaSources { get; set; }

        /// <summary>
        /// Configuration of a single- or second social media source
        /// </summary>
        public SocialMediaSourceConfiguration SocialMediaSourceSingle { get; set; }

        public bool EnableScribbleShowMore { get; set; }

        public bool EnableTabs { get; set; }
        
    }
}
