/*
 * Builds the application's single static AutoMapper configuration, which turns content-service,
 * live-blog, syndication and article-wrapper objects into UI view models. Start registers the
 * UIBindingsProfile plus every map in one Mapper.Initialize call, so it must run before any static
 * Mapper.Map call. Several maps rely on each other: live-blog feeds reuse the post, medium and
 * creator maps, and slideshow lists reuse the slide map. The private helpers compute single
 * members: photo credit text, HTML with linked URLs, and the theme's see-all link.
 */
using AutoMapper;
using DRCMSRedesign.Contracts;
using EVVEVAN.WCMS.Web.UIBindings.Extensions;
using EVVEVAN.AcCommonUI.Models;
using EVVEVAN.AcCommonUI.Models.ScribbleLive;
using EVVEVAN.Web.UI.Helpers;
using Image = DRCMSRedesign.Contracts.Image;
using Medium = EVVEVAN.AcCommonUI.Models.ScribbleLive.Medium;

namespace EVVEVAN.AcCommonUI.App_Start
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using EVVEVAN.WCMS.Web.UIBindings;
    using EVVEVAN.Web.UI.Model;
    using EVVEVAN.Web.UI.Model.ArticleComponents;
    using EVVEVAN.Sosy.Model;

    /// <summary>
    /// Holds only static members; the mapping state it creates lives in AutoMapper's static Mapper,
    /// not in this class.
    /// </summary>
    internal class AutoMapperInit
    {
        #region Methods

        public static void Start()
        {
            // Every map goes into one configuration; a second call to Initialize would replace it
            // rather than add to it.
            Mapper.Initialize(cfg => {
            cfg.AddProfile<UIBindingsProfile>();
            // The wide image comes from GetImage on the source object, and its Asset result is
            // turned into an ImageInfo by the next map.
            cfg.CreateMap<Services.ChaosService.ChaosObject, ArticleListItem>()
				.ForMember(a => a.TeaserText, b => b.MapFrom(c => c.Metadata.Description))
				.ForMember(a => a.WideAspectImage, b => b.MapFrom(c => c.GetImage()));
            cfg.CreateMap<Services.ChaosService.Asset, ImageInfo>()
				.ForMember(a => a.ImageUrl, b => b.MapFrom(c => c.Url));

            // Items maps each post through the ScribblePost map below, so a feed's posts arrive
            // already converted to ScribbleFeedItem.
            cfg.CreateMap<ScribbleEvent, ScribbleFeed>()
                  .ForMember(a => a.FeedName, m => m.MapFrom(c => c.Title))
                  .ForMember(a => a.Created, m => m.MapFrom(c => c.Created))
                  .ForMember(a => a.EventId, m => m.MapFrom(c => c.EventId))
                  .ForMember(a => a.IsLive, m => m.MapFrom(c => c.IsLive))
                  .ForMember(a => a.IsCommenting, m => m.MapFrom(c => c.IsCommenting))
                  .ForMember(a => a.Items, m => m.MapFrom(c => c.Posts));

            cfg.CreateMap<ScribblePost, ScribbleFeedItem>()
                  .ForMember(a => a.IsSticky, m => m.MapFrom(c => c.IsSticky))
                  .ForMember(a => a.IsComment, m => m.MapFrom(c => c.IsComment))
                  .ForMember(a => a.PostingText, m => m.MapFrom(c => c.Content))
                  .ForMember(a => a.Published, m => m.MapFrom(c => c.Created.ToShortTimeString()))
                  .ForMember(a => a.Media, m => m.MapFrom(c => c.Media))
                  .ForMember(a => a.Type, m => m.MapFrom(c => c.Type))
                  .ForMember(a => a.PostId, m => m.MapFrom(c => c.PostID))
                  .ForMember(a => a.Creator, m => m.MapFrom(c => c.Creator));

            cfg.CreateMap<EVVEVAN.Sosy.Model.Medium, Models.ScribbleLive.Medium>()
                .ForMember(a => a.Type, m => m.MapFrom(c => c.Type))
                .ForMember(a => a.Url, m => m.MapFrom(c => c.Url));

            cfg.CreateMap<EVVEVAN.Sosy.Model.Creator, Models.ScribbleLive.Creator>()
                .ForMember(a => a.Avatar, m => m.MapFrom(c => String.IsNullOrEmpty(c.Avatar) ? "http://www.broadcaster.example/assets/img/ratio-16-9.gif": c.Avatar))
                .ForMember(a => a.Id, m => m.MapFrom(c => c.Id))
                .ForMember(a => a.Name, m => m.MapFrom(c => c.Name));

            cfg.CreateMap<SyndicatedPosting, Post>()
               .ForMember(a => a.DatePosted, m => m.MapFrom(c => DateTime.SpecifyKind(c.DatePostedUtc, DateTimeKind.Utc).ToLocalTime()))
               .ForMember(a => a.PostingId, m => m.MapFrom(c => c.PostingID))
               .ForMember(a => a.SubjectName, m => m.MapFrom(c => c.SubjectName))
               .ForMember(a => a.MessageBody, m => m.MapFrom(c => MakeLink(c.MessageBody)))
               .ForMember(a => a.ResourceName, m => m.MapFrom(c => c.ResourceName))
               .ForMember(a => a.ParserName, m => m.MapFrom(c => c.ParserName))
               .ForMember(a => a.FormattedDatePosted, m => m.MapFrom(c => DateTimeHelper.GetShortedDateTime(null, DateTime.SpecifyKind(c.DatePostedUtc, DateTimeKind.Utc).ToLocalTime()).ToUpperInvariant()))
               .ForMember(a => a.AuthorName, m => m.MapFrom(c => c.AuthorName));

            cfg.CreateMap<ArticleWrapper, ThemeViewModel>()
                  .ForMember(a => a.LatestNews, m => m.MapFrom(c => c.Agents.FirstOrDefault(e => string.Equals(e.Name, "seneste", StringComparison.InvariantCultureIgnoreCase)) ?? c.Agents.GetAgentInvariantCultureIgnoreCase("Latestnews")))
                  .ForMember(a => a.Gallery, m => m.MapFrom(c => c.Agents.GetAgentInvariantCultureIgnoreCase("Gallery")))
                  .ForMember(a => a.FocusBoxes, m => m.MapFrom(c => c.FocusElements))
                  .ForMember(a=>a.AllArticlesLink, m=>m.MapFrom(c=>GetThemeSeeAllLinkUrl(c)))
                  .AfterMap((wrapper, model) =>
                      {
                          // Builds the Prioritized column, which needs model.Prioritized,
                          // model.FocusBoxes and LatestNews.Items to be non-null after mapping.
                          // Example: "top" box holds A and B, another box holds C, latest news
                          // holds A, C, D, D; the result is A, B, D.
                          var prioritized = new List<ArticleListItem>();
                          //Oplæg skal vises øverst i FocusBox med header "Top"
                          var prioritizedFocusBox = model.FocusBoxes.FirstOrDefault(x => string.Equals(x.Header, "top", StringComparison.InvariantCultureIgnoreCase));
                          if (prioritizedFocusBox != null)
                          {
                              // The "top" box is taken out of FocusBoxes so its items are shown
                              // only once, at the head of the prioritized column.
                              model.FocusBoxes = model.FocusBoxes.Where(x => x != prioritizedFocusBox).ToList();

                              prioritized.AddRange(prioritizedFocusBox.Items);
                          }

                          //fjern alt det som op i prioriteret fokusbox og fokusbokse
                          var removedPrioritized = model.LatestNews.Items.Except(prioritized);
                          // Except works as a set operation with default equality, so duplicates
                          // inside latest news also collapse to one item.
                          var final = removedPrioritized.Except(model.FocusBoxes.SelectMany(x => x.Items));

                          //Alt som tilbage skal tilføjes i prioriteret kolonne.
                          prioritized.AddRange(final);

                          //assign prioritized collection.
                          model.Prioritized.Items = prioritized;
                      });

            cfg.CreateMap<ArticleWrapper, ArticleListViewModel>()
                  .ForMember(m => m.LatestNews, c => c.MapFrom(wrapper => wrapper.Agents.FirstOrDefault(e => string.Equals(e.Name, "alle", StringComparison.InvariantCultureIgnoreCase)) ?? wrapper.Agents.FirstOrDefault(e => string.Equals(e.Name, "seneste", StringComparison.InvariantCultureIgnoreCase)) ?? wrapper.Agents.FirstOrDefault(e => string.Equals(e.Name, "latestnews", StringComparison.InvariantCultureIgnoreCase)) ?? wrapper.Agents.GetAgentInvariantCultureIgnoreCase("ArticleList")))
                  .ForMember(m => m.RightColumnLatestNews, c => c.MapFrom(wrapper => wrapper.Agents.GetAgent("2012nytdesign_seneste_sektion").Limit(10)))
                  .ForMember(m => m.RightColumnPrioritized, c => c.MapFrom(wrapper => wrapper.Agents.GetAgent("2012nytdesign_prioriterede").Limit(3)));

            cfg.CreateMap<ArticleWrapper, SlideShowViewModel>()
                  .InheritMappingFromDestinationBaseType()
                  .ForMember(a => a.MoreSlideShows, m => m.MapFrom(c => c.Agents.GetAgent("Flerebilledserier")));

            cfg.CreateMap<Slide, ArticleListItem>()
                  .ForMember(a => a.Headline, m => m.MapFrom(c => c.Header))
                  .ForMember(a => a.TeaserText, m => m.MapFrom(c => String.Format("{0}{1}", c.ImageText, Copyrights(c))))
                  .ForMember(a => a.WideAspectImage, m => m.MapFrom(c =>
                        new ImageInfo
                        {
                            AltText = c.AltTexts.FirstOrDefault() ?? String.Empty,
                            CopyrightNotice = c.Copyright,
                            Height = c.Height,
                            ImageText = c.ImageText,
                            ImageUrl = c.ImageUrl,
                            Photographer = c.Photographer,
                            Width = c.Width
                        }));

            
            cfg.CreateMap<SlideshowElement, ArticleList>()
                       .ForMember(a => a.Headline, m => m.MapFrom(c => c.Header))
                       .ForMember(a => a.Items, m => m.MapFrom(c => c.Slides));

            cfg.CreateMap<Image, ArticleListItem>()
                  .ForMember(a => a.Headline, m => m.MapFrom(c => c.ImageText))
                  .ForMember(a => a.TeaserText, m => m.MapFrom(c => String.Format("{0}{1}", c.ImageText, Copyrights(c))))
                  .ForMember(a => a.WideAspectImage, m => m.MapFrom(c => 
                        new ImageInfo
                        {
                            AltText = c.AltTexts.FirstOrDefault() ?? String.Empty,
                            CopyrightNotice = c.Copyright,
                            Height = c.Height,
                            ImageText = c.ImageText,
                            ImageUrl = c.ImageUrl,
                            Photographer = c.Photographer,
                            Width = c.Width
                        }));
            });
        }

        private static string Copyrights(Image image)
        {
            string collected = string.Empty;
            List<string> cprStrings = new List<string>();
            
            if (!string.IsNullOrEmpty(image.Photographer))
            {
                cprStrings.Add(" Foto:");
                // Strips an embedded "Foto: " so the prefix added above is not doubled.
                cprStrings.Add(image.Photographer.Replace("Foto: ", string.Empty)); 
            }
            if (!string.IsNullOrEmpty(image.Copyright))
            {
                cprStrings.Add(" ©");
                cprStrings.Add(image.Copyright);
            }
            if (cprStrings.Count() > 0)
            {
                collected += string.Join(" ", cprStrings);
            }
            return collected;
        }

        private static string MakeLink(string txt)
        {
            var regx = new Regex("http://([\\w+?\\.\\w+])+([a-zA-Z0-9\\~\\!\\@\\#\\$\\%\\^\\&amp;\\*\\(\\)_\\-\\=\\+\\\\\\/\\?\\.\\:\\;\\'\\,]*)?", RegexOptions.IgnoreCase);
            MatchCollection matches = regx.Matches(txt);
            var result = new StringBuilder();
            int last = 0;
            foreach (Match match in matches)
            {
                result.Append(HttpUtility.HtmlEncode(txt.Substring(last, match.Index - last)));
                string encodedUrl = HttpUtility.HtmlEncode(match.Value);
                result.Append("<a href='" + encodedUrl + "' target='_blank'>" + encodedUrl + "</a>");
                // last moves past each match, so the next slice starts right after the URL;
                // matches come in order and never overlap.
                last = match.Index + match.Length;
            }
            // Appends whatever follows the final match, or the whole text when nothing matched.
            result.Append(HttpUtility.HtmlEncode(txt.Substring(last)));
            return result.ToString();
        }

       private static string GetThemeSeeAllLinkUrl(ArticleWrapper articleWrapper)
       {
           // The "alle" agent wins over the one found by
           // GetAgentInvariantCultureIgnoreCase("Seeall").
           var seeAllAgent = articleWrapper.Agents.FirstOrDefault(e => string.Equals(e.Name, "alle", StringComparison.InvariantCultureIgnoreCase)) ??
                                   articleWrapper.Agents.GetAgentInvariantCultureIgnoreCase("Seeall");

           // Returns null when neither agent exists or it has no postings; otherwise only the
           // first posting's Url is used.
           if(seeAllAgent != null && seeAllAgent.Postings != null && seeAllAgent.Postings.Any())
           {
               return seeAllAgent.Postings[0].Url;
           }
           return null;
        }
        #endregion Methods
    }
}
