/*
 * Builds a live article view from an article whose code components hold an XML ConfigurationVcms
 * block. The first component containing that text is deserialized with XmlSerializer and attached
 * to the view along with the article and the page title.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using AutoMapper;
using EVVEVAN.AcCommonUI.Exceptions;
using EVVEVAN.AcCommonUI.Models.ScribbleLive;
using EVVEVAN.Web.UI.Model;
using EVVEVAN.Web.UI.Model.ArticleComponents;

namespace EVVEVAN.AcCommonUI.Helpers
{
	public class ScribbleLiveHelper
	{
		/// <summary>
		/// Generates a Livearticle object from the current article
		/// </summary>
		/// <param name="view"></param>
		/// <returns></returns>
		public static LiveArticleView GenerateLiveArticle(ViewBase view)
		{
			var model = new LiveArticleView();

			// Matching is by substring, so any component that mentions ConfigurationVcms counts,
			// and each component's CodeContent must be non-null.
			var configurationCms = view.Article.CodeComponents.Where(a => a.CodeContent.Contains("ConfigurationVcms")).ToList();

			var configurationVcms = DeserializeConfigurationVcms(configurationCms);

			if (configurationVcms != null)
			{
				model.ConfigurationVcms = configurationVcms;
				model.Article = view.Article;
				model.PageTitle = view.PageTitle;
			}

			return model;
		}

		/// <summary>
		/// Deserializes XML into configurationvcms object
		/// </summary>
		/// <param name="configurationCms"></param>
		/// <returns></returns>
		private static ConfigurationVcms DeserializeConfigurationVcms(List<CodeComponent> configurationCms)
		{
			if (configurationCms.Any())
			{
				var xml = configurationCms.First().CodeContent;
				var serializer = new XmlSerializer(typeof(ConfigurationVcms));
				ConfigurationVcms deserializedConfigurationVcms;
				using (var reader = new StringReader(xml))
				{
					deserializedConfigurationVcms = (ConfigurationVcms)serializer.Deserialize(reader);
				}
				return deserializedConfigurationVcms;
			}
			// When no component matches, this throws instead of returning null, so
			// GenerateLiveArticle fails for articles without a configuration.
			throw new NoScribbleConfigurationException("No scribblelive configuration found");
		}
	}
}
