/*
 * Serves image galleries for a folder and forwards gallery uploads to the Chaos service.
 * GetGallery reads the folder through the injected IChaosService, keeps only objects that have an
 * image, maps them with AutoMapper to article list items and renders a partial view. UploadToChaos
 * sends the raw request body on to a configured upload endpoint and returns that endpoint's reply
 * as JSON. Mapper uses the static mappings that are set up when routes are registered.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Mvc;
using AutoMapper;
using EVVEVAN.AcCommonUI.Services;
using EVVEVAN.Common.Web.Mvc.NSCacheFilters;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.AcCommonUI.Controllers
{
	public class ChaosController : Controller
	{
		private readonly IChaosService _chaosService;

		public ChaosController(IChaosService chaosService)
		{
			_chaosService = chaosService;
		}

		[NSCache(Duration = 30)]
		public ActionResult GetGallery(int folderId)
		{
			var chaosObjects = _chaosService.Get(folderId);
			// Objects without an image are dropped before mapping, so the gallery is empty when no
			// object in the folder has an image.
			var mapped = Mapper.Map<System.Collections.Generic.IEnumerable<ArticleListItem>>(chaosObjects.Where(x => x.GetImage() != null).ToList());
			foreach (var item in mapped)
			{
				// A teaser that is exactly "[]" is shown as empty text.
				item.TeaserText = item.TeaserText.Equals("[]") ? string.Empty : item.TeaserText;
			}
			// When no items are left, the headline is set to the NOCHAOSDATA marker instead of the
			// gallery title.
			return PartialView("chaos-gallery", new ArticleList {Headline = mapped.Any() ? "Billedgalleri" : "NOCHAOSDATA", Items = mapped});
		}
		
		public ActionResult GetGalleryUpload(string folderId)
		{
			return PartialView("upload-assets", folderId);
		}

		[HttpPost]

		public ActionResult UploadToChaos(FormCollection formCollection)
		{
			var galleryId = formCollection["galleryId"];

			if (string.IsNullOrEmpty(galleryId))
				throw new NoNullAllowedException("galleryId cannot be null or empty!");

			string uri = ConfigurationManager.AppSettings["ChaosUploadServiceUri"];

			if (string.IsNullOrEmpty(uri))
				throw new ConfigurationErrorsException("Please set key ChaosUploadServiceUri in web.config");

			// The gallery id is appended directly to the configured URI, so the setting has to end
			// where the id belongs.
			uri += galleryId;

			try
			{
				var request = (HttpWebRequest)WebRequest.Create(uri);
				request.ContentType = Request.ContentType;
				request.Method = Request.HttpMethod;
				request.UserAgent = Request.UserAgent;
				if (Request.AcceptTypes != null)
					request.Accept = String.Join(", ", Request.AcceptTypes);
				// The incoming body is buffered whole and written unchanged. It goes out with the
				// caller's content type, method, user agent and accept types, so the upload
				// service receives the original post.
				using (var stream = request.GetRequestStream())
				{
					byte[] content = ReadFully(Request.InputStream);
					stream.Write(content, 0, content.Length);

					var response = (HttpWebResponse)request.GetResponse();
					using (var sr = new StreamReader(response.GetResponseStream()))
					{
						var result = sr.ReadToEnd();
						return Json(result);
					}
				}
			}
			catch (Exception)
			{
				// Any failure, from creating the request to reading the reply, returns JSON false
				// instead of an error page.
				return Json(false);
			}
		}

		/// <summary>
		/// Copies the stream to its end in 16 KB chunks and returns all the bytes; an empty stream
		/// gives an empty array.
		/// </summary>
		public static byte[] ReadFully(Stream input)
		{
			using (var memoryStream = new MemoryStream())
			{
				int bytesRead;
				var buffer = new byte[0x4000]; //16kb read buffer..
				while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					memoryStream.Write(buffer, 0, bytesRead);
				}

				return memoryStream.ToArray();
			}
		}
	}
}
