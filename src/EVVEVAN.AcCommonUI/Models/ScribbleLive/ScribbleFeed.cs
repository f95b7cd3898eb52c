/*
 * Describes a live feed: its name, creation time, event id and flags, plus regular and sticky
 * items. Both item sequences start as empty lists, so they can be enumerated without null checks.
 */
using System;
using System.Collections.Generic;

namespace EVVEVAN.AcCommonUI.Models.ScribbleLive
{
    public  class  ScribbleFeed
    {
        public string FeedName { get; set; }
        
        public DateTime Created { get; set; }

        public IEnumerable<ScribbleFeedItem> Items =new List<ScribbleFeedItem>();

        public IEnumerable<ScribbleFeedItem> Stickies = new List<ScribbleFeedItem>();
        public int EventId { get; set; }
        public int IsLive { get; set; }
        
        public int IsCommenting { get; set; }
    }
}
