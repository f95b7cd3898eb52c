/*
 * Flat data carrier for one external post, holding its numeric id, text, publish time, creator
 * name, link and title, with no logic of its own.
 */
#region Using Directives
using System;
#endregion


namespace EVVEVAN.AcCommonUI.Models.ScribbleLive
{
    public class ScribbleTopExternalViewModel
    {
        public int PostId { get; set; }
        public string PostingText { get; set; }
        public DateTime PublishedDateTime { get; set; }
        public string CreatorName { get; set; }
        public string Link { get; set; }
        public string Title { get; set; }
    }
}
