/*
 * Fetches the objects of one media folder over HTTP and maps the JSON onto the nested ChaosObject,
 * Metadata, File and Asset classes. The URL is the ChaosApiUri app setting, or a built-in default,
 * with the folder id appended. A 404 response yields an empty sequence, and any other failure
 * propagates. The GetImage helpers go from an object to its first file, and from that file to its
 * first asset typed "image".
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System.Net;
using System.Web;
using System.Text;
#endregion

namespace EVVEVAN.AcCommonUI.Services
{
    public class ChaosService : IChaosService
    {
        public IEnumerable<ChaosObject> Get(int folderId)
        {
            try
            {
                using (var wc = new WebClient())
                {
                    wc.Encoding = System.Text.Encoding.UTF8;
                    // Plain concatenation: a base ending in "objects/" plus folder 42 gives
                    // ".../objects/42", so the base must carry its own trailing slash.
                    var url = (System.Configuration.ConfigurationManager.AppSettings["ChaosApiUri"] ?? "http://www.broadcaster.example/php/media/chaos-api/folder/objects/") + folderId;
                    var json = wc.DownloadString(url);
                    // A response body of the JSON literal null deserializes to null rather than to
                    // an empty sequence.
                    return JsonConvert.DeserializeObject<IEnumerable<ChaosObject>>(json);
                }
            }
            catch (WebException ex)
            {
                // Only HTTP status errors carry a response; timeouts and connection failures fall
                // through to the rethrow.
                if (ex.Status == WebExceptionStatus.ProtocolError && ex.Response != null)
                {
                    var resp = (HttpWebResponse)ex.Response;
                    if (resp.StatusCode == HttpStatusCode.NotFound) // HTTP 404
                    {
                        return Enumerable.Empty<ChaosObject>();
                    }
                }
                // A bare throw keeps the original stack trace.
                throw;
            }

            
        }

        public class ChaosObject
        {
            public string Guid { get; set; }
            public Metadata Metadata { get; set; }
            public IEnumerable<File> Files { get; set; }

            public Asset GetImage()
            {
                if (Files != null && Files.Any())
                {
                    // Only the first file is inspected; if it has no image asset, the result is
                    // null even when later files have one.
                    return Files.FirstOrDefault().GetImage();
                }
                return null;
            }
        }

        public class Metadata
        {
            public object Name { get; set; }
            public object Email { get; set; }
            public object Description { get; set; }
        }

        public class File
        {
            public string Type { get; set; }

            public IEnumerable<Asset> Assets { get; set; }

            public Asset GetImage()
            {
                if (Assets != null && Assets.Any())
                {
                    // The match is exact and case-sensitive, so an asset typed "Image" is not
                    // found.
                    return Assets.FirstOrDefault(x => x.Type == "image");
                }
                return null;
            }
        }

        public class Asset
        {
            public string Url { get; set; }
            public string Type { get; set; }
        }
    }
}
