// Stand-in for the maker's EVVEVAN.WCMS.Web.UIBindings library (the CMS data's maps to view models), written from this project's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using DRCMSRedesign.Contracts;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.WCMS.Web.UIBindings
{
	/// <summary>The maps from the CMS's page data to the view models that the project's own maps build on.</summary>
	public class UIBindingsProfile : Profile
	{
		public UIBindingsProfile()
		{
			CreateMap<ArticleWrapper, ViewBase>()
				.ForMember(a => a.PageTitle, m => m.MapFrom(c => c.Title));
			CreateMap<Agent, ArticleList>()
				.ForMember(a => a.Items, m => m.MapFrom(c => c.Postings));
			CreateMap<AgentPosting, ArticleListItem>()
				.ForMember(a => a.Link, m => m.MapFrom(c => new Link { Url = c.Url }));
			CreateMap<FocusElement, FocusBox>()
				.ForMember(a => a.Items, m => m.MapFrom(c => c.Postings));
		}
	}
}

namespace EVVEVAN.WCMS.Web.UIBindings.Extensions
{
	public static class UIBindingsExtensions
	{
		public static Agent GetAgent(this IEnumerable<Agent> agents, string name)
		{
			return agents.FirstOrDefault(a => a.Name == name);
		}

		public static Agent GetAgentInvariantCultureIgnoreCase(this IEnumerable<Agent> agents, string name)
		{
			return agents.FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.InvariantCultureIgnoreCase));
		}

		/// <summary>The agent with its first count postings; null for no agent.</summary>
		public static Agent Limit(this Agent agent, int count)
		{
			return agent == null ? null : new Agent { Name = agent.Name, Postings = agent.Postings.Take(count).ToList() };
		}

		/// <summary>The map also applies the map from the same source to the destination's base type.</summary>
		public static IMappingExpression<TSource, TDestination> InheritMappingFromDestinationBaseType<TSource, TDestination>(this IMappingExpression<TSource, TDestination> expression)
		{
			var includeBase = typeof(IMappingExpression<TSource, TDestination>).GetMethod("IncludeBase", Type.EmptyTypes)
				.MakeGenericMethod(typeof(TSource), typeof(TDestination).BaseType);
			return (IMappingExpression<TSource, TDestination>)includeBase.Invoke(expression, null);
		}
	}
}
