/*
 * Data shapes for a column-based social feed view: the view model holds columns, each column holds
 * posts, and Update carries only a count of new posts. LatestPostsHashCode and UpdateRequestString
 * are plain strings, and nothing in these classes computes or checks them. Columns and Posts are
 * fields created empty, so a fresh instance can be enumerated without a null check.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using EVVEVAN.AcCommonUI.Models.ScribbleLive;
using EVVEVAN.Web.UI.Helpers;
using EVVEVAN.Web.UI.Model;
using Newtonsoft.Json;
using System.Data.SqlTypes;
#endregion

namespace EVVEVAN.AcCommonUI.Models
{
    public class SocialSyndicationViewModel
    {
        public string LatestPostsHashCode { get; set; }
        public int TotalColumns { get; set; }

        public string UpdateRequestString { get; set; }

        public List<Column> Columns = new List<Column>();
    }

    public class Column
    {
        public string Header { get; set; }

        public List<Post> Posts = new List<Post>();
    }

    public class Post
    {
        public DateTime DatePosted { get; set; }
        public string FormattedDatePosted { get; set; }
        public int ColumnNumber { get; set; }
        public int PostingId { get; set; }
        public string SubjectName { get; set; }
        public string MessageBody { get; set; }
        public string ResourceName { get; set; }
        public string ParserName { get; set; }
        public string AuthorName { get; set; }
    }

    public class Update
    {
        public int TotalNewPost { get; set; }
    }
}
