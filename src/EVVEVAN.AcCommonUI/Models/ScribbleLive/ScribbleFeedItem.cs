/*
 * Represents one feed post with its text, creator, media list and publish time, which is kept as a
 * string. It also carries sticky and comment flags; Creator and Media start non-null.
 */
using EVVEVAN.Sosy.Model;
using System.Collections.Generic;

namespace EVVEVAN.AcCommonUI.Models.ScribbleLive
{
	public  class  ScribbleFeedItem
	{
	    public int PostId { get; set; }

        public string PostingText { get; set; }

        public Creator Creator = new Creator();

        public List<Medium> Media =new List<Medium>();

        public string Published { get; set; }

        public bool IsSticky { get; set; }

        public bool IsComment { get; set; }

        public ScribblePostType Type { get; set; }
	}
}
