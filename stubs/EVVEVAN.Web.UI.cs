// Stand-in for the maker's EVVEVAN.Web.UI library (CMS view models and helpers), written from this project's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.Mvc;
using EVVEVAN.Web.UI.Model.ArticleComponents;

namespace EVVEVAN.Web.UI.Model
{
	public class ViewBase
	{
		public Article Article { get; set; }
		public string PageTitle { get; set; }
		public string PostingGuid { get; set; }
	}

	public class Article
	{
		public List<CodeComponent> CodeComponents = new List<CodeComponent>();
	}

	public class Link
	{
		public string Url { get; set; }
	}

	public class ImageInfo
	{
		public string AltText { get; set; }
		public string CopyrightNotice { get; set; }
		public int Height { get; set; }
		public int Width { get; set; }
		public string ImageText { get; set; }
		public string ImageUrl { get; set; }
		public string Photographer { get; set; }
	}

	public class ArticleList
	{
		public string Headline { get; set; }
		public IEnumerable<ArticleListItem> Items = new List<ArticleListItem>();
	}

	/// <summary>Two items are the same article when they link to the same place.</summary>
	public class ArticleListItem
	{
		public string Headline { get; set; }
		public string TeaserText { get; set; }
		public Link Link { get; set; }
		public ImageInfo WideAspectImage { get; set; }

		public override bool Equals(object obj)
		{
			var other = obj as ArticleListItem;
			return other != null && (ReferenceEquals(this, other) || Link != null && other.Link != null && Link.Url == other.Link.Url);
		}

		public override int GetHashCode()
		{
			return Link != null && Link.Url != null ? Link.Url.GetHashCode() : 0;
		}
	}

	public class FocusBox
	{
		public string Header { get; set; }
		public IEnumerable<ArticleListItem> Items = new List<ArticleListItem>();
	}
}

namespace EVVEVAN.Web.UI.Model.ArticleComponents
{
	public class CodeComponent
	{
		public string CodeContent { get; set; }
	}
}

namespace EVVEVAN.Web.UI.ViewConfig
{
	public class CarouselListViewConf
	{
	}
}

namespace EVVEVAN.Web.UI.Helpers
{
	public static class DateTimeHelper
	{
		/// <summary>The time alone for today, else the day, month and time, in Danish.</summary>
		public static string GetShortedDateTime(HtmlHelper html, DateTime dateTime)
		{
			var format = dateTime.Date == DateTime.Today ? "HH:mm" : "d. MMM HH:mm";
			return dateTime.ToString(format, new CultureInfo("da-DK"));
		}
	}
}
