/*
 * Serves MVC views compiled into an assembly as manifest resources, and falls back to the normal
 * virtual path provider. The constructor indexes each resource whose name contains "views" under a
 * lowercased key of parts rooted at "~", and stores a delegate that opens the resource on demand.
 * Incoming virtual paths are split on '/' and '.' into the same key shape, so lookup ignores case
 * and treats both separators alike. FileExists accepts either source, while GetFile prefers a
 * physical file and only then wraps the stored delegate in a StreamFunctionResourceFile.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Reflection;
using System.IO;
using System.Web.Hosting;
using System.Collections;
#endregion

namespace EVVEVAN.AcCommonUI.Mvc
{
    /// <summary>
    /// Value key compared part by part with ordinal string equality; GetHashCode joins the parts
    /// with '.', so equal keys always hash equally, while ["a.b"] and ["a","b"] share a hash but
    /// are not equal.
    /// </summary>
    public class EmbeddedResourceKey : IEquatable<EmbeddedResourceKey>
    {
        public readonly string[] Parts;
        
        public EmbeddedResourceKey(IEnumerable<string> parts)
        {
            Parts = parts.ToArray();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EmbeddedResourceKey);
        }

        public bool Equals(EmbeddedResourceKey other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return Parts.SequenceEqual(other.Parts);
        }

        public override string ToString()
        {
            return string.Join(".", Parts);
        }
        
        public override int GetHashCode()
        {
            return Parts != null ? string.Join(".", Parts).GetHashCode() : 0;
        }
    }
    
    public class EmbeddedViewsVirtualPathProvider : VirtualPathProvider
    {
        private readonly Dictionary<EmbeddedResourceKey, Func<Stream>> _views;

        public EmbeddedViewsVirtualPathProvider() :
            this(typeof (EmbeddedViewsVirtualPathProvider).Assembly)
        {
        }

        public EmbeddedViewsVirtualPathProvider(Assembly containingAssembly)
        {
            _views = new Dictionary<EmbeddedResourceKey, Func<Stream>>();
            foreach (var resourceName in containingAssembly.GetManifestResourceNames().Where(a => a.ToLower().Contains("views")))
            {
                var lowerName = resourceName.ToLower();
                var viewsIndex = lowerName.IndexOf("views");
                var parts = new List<string> { "~" };
                // Keeps the text from the first "views" onward, so
                // "My.App.Views.Home.Index.cshtml" becomes ["~","views","home","index","cshtml"];
                // if two resources yield the same key, Add throws ArgumentException.
                parts.AddRange(lowerName.Substring(viewsIndex).Split('.'));
                var key = new EmbeddedResourceKey(parts);
                _views.Add(key, () => containingAssembly.GetManifestResourceStream(resourceName));
            }
        }

        public override bool FileExists(string virtualPath)
        {
            var appRelVirtPath = VirtualPathUtility.ToAppRelative(virtualPath);
            return HasStreamFunc(appRelVirtPath) || base.FileExists(virtualPath);
        }
        
        public override VirtualFile GetFile(string virtualPath)
        {
            // A file on disk overrides the embedded view with the same path.
            if (base.FileExists(virtualPath))
            {
                return base.GetFile(virtualPath);
            }

            var appRelVirtPath = VirtualPathUtility.ToAppRelative(virtualPath);
            var resKey = GetResourceKey(appRelVirtPath);
            // The indexer throws KeyNotFoundException when neither source has the path; FileExists
            // is the check that avoids this.
            var streamFunc = _views[resKey];
            return new StreamFunctionResourceFile(virtualPath, streamFunc);
        }
        
        private bool HasStreamFunc(string virtualPath)
        {
            var resKey = GetResourceKey(virtualPath);
            return _views.ContainsKey(resKey);
        }

        private static EmbeddedResourceKey GetResourceKey(string virtualPath)
        {
            // For "~/Views/Home/Index.cshtml" the split gives ~, Views, Home, Index, cshtml; empty
            // pieces from doubled separators are dropped, and all are lowercased to match the
            // constructor's keys.
            var parts = virtualPath.Split('.', '/');
            var formattedParts = parts.Where(a => a.Length > 0).Select(a => a.ToLower());
            return new EmbeddedResourceKey(formattedParts);
        }
    }
    
    public class StreamFunctionResourceFile : VirtualFile
    {
        private readonly Func<Stream> _stream;

        public StreamFunctionResourceFile(string virtualPath, Func<Stream> stream) : base(virtualPath)
        {
            _stream = stream;
        }

        /// <summary>
        /// Runs the delegate on every call, so each Open fetches a new resource stream, which the
        /// caller must dispose.
        /// </summary>
        public override Stream Open()
        {
            return _stream();
        }
    }
}
