// Stand-in for the maker's DRCMSRedesign.Contracts library (the CMS's page data), written from this project's callers.
using System.Collections.Generic;

namespace DRCMSRedesign.Contracts
{
	public class ArticleWrapper
	{
		public string Title { get; set; }
		public string PostingGuid { get; set; }
		public List<Agent> Agents = new List<Agent>();
		public List<FocusElement> FocusElements = new List<FocusElement>();
	}

	/// <summary>A named list of postings that the CMS selects for a page.</summary>
	public class Agent
	{
		public string Name { get; set; }
		public List<AgentPosting> Postings = new List<AgentPosting>();
	}

	public class AgentPosting
	{
		public string Headline { get; set; }
		public string Url { get; set; }
	}

	public class FocusElement
	{
		public string Header { get; set; }
		public List<AgentPosting> Postings = new List<AgentPosting>();
	}

	public class Image
	{
		public string ImageUrl { get; set; }
		public string ImageText { get; set; }
		public string Photographer { get; set; }
		public string Copyright { get; set; }
		public List<string> AltTexts = new List<string>();
		public int Height { get; set; }
		public int Width { get; set; }
	}

	public class Slide : Image
	{
		public string Header { get; set; }
	}

	public class SlideshowElement
	{
		public string Header { get; set; }
		public List<Slide> Slides = new List<Slide>();
	}
}
