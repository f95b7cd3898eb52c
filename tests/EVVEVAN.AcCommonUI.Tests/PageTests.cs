/*
 * Tests the Chaos, Common and Newsletter controllers' actions by their results: the gallery built
 * from a Chaos folder, the plain views, the upload forwarded as it came, and the newsletter
 * answer. Each TestHost.Serve block answers the outgoing requests, and the assertions after a
 * block check what happens with no service answering.
 */
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using EVVEVAN.AcCommonUI.Controllers;
using EVVEVAN.AcCommonUI.Services;
using EVVEVAN.Web.UI.Model;
using Xunit;

namespace EVVEVAN.AcCommonUI.Tests
{
	/// <summary>The Chaos, Common and Newsletter controllers, against TestHost.Serve at the test project's settings.</summary>
	public class PageTests
	{
		/// <summary>
		/// Object b's Description is an empty JSON array rather than a string and object c holds
		/// only a video; the gallery must give b an empty teaser and drop c.
		/// </summary>
		private const string Folder = @"[
			{ ""Guid"": ""a"", ""Metadata"": { ""Description"": ""Blåvand"" }, ""Files"": [ { ""Type"": ""image"", ""Assets"": [ { ""Url"": ""http://x/a.jpg"", ""Type"": ""image"" } ] } ] },
			{ ""Guid"": ""b"", ""Metadata"": { ""Description"": [] }, ""Files"": [ { ""Type"": ""image"", ""Assets"": [ { ""Url"": ""http://x/b.jpg"", ""Type"": ""image"" } ] } ] },
			{ ""Guid"": ""c"", ""Metadata"": { ""Description"": ""Video"" }, ""Files"": [ { ""Type"": ""video"", ""Assets"": [ { ""Url"": ""http://x/c.mp4"", ""Type"": ""video"" } ] } ] } ]";

		[Fact]
		public void GetGalleryShowsTheFoldersImagesOrNoChaosData()
		{
			var controller = new ChaosController(new ChaosService());
			// Only folder 42 is served; folder 7 gets null, which the controller turns into the
			// "NOCHAOSDATA" headline.
			using (TestHost.Serve(r => r.Url.AbsolutePath == "/chaos/42" ? Folder : null))
			{
				var result = (PartialViewResult)controller.GetGallery(42);
				var gallery = (ArticleList)result.Model;
				Assert.Equal("chaos-gallery", result.ViewName);
				Assert.Equal("Billedgalleri", gallery.Headline);
				Assert.Equal(new[] { "Blåvand", "" }, gallery.Items.Select(i => i.TeaserText));
				Assert.Equal("http://x/a.jpg", gallery.Items.First().WideAspectImage.ImageUrl);

				Assert.Equal("NOCHAOSDATA", ((ArticleList)((PartialViewResult)controller.GetGallery(7)).Model).Headline);
			}
		}

		[Fact]
		public void GetGalleryUploadAndCommonIndexGiveTheirViews()
		{
			var upload = (PartialViewResult)new ChaosController(new ChaosService()).GetGalleryUpload("42");
			Assert.Equal("upload-assets", upload.ViewName);
			Assert.Equal("42", upload.Model);
			// An empty ViewName means MVC's default view for the action.
			var index = (ViewResult)new CommonController().Index(null);
			Assert.Equal("", index.ViewName);
		}

		[Fact]
		public void UploadToChaosForwardsTheBodyToTheGalleryAndGivesTheAnswer()
		{
			var body = Encoding.UTF8.GetBytes("--b\r\nContent-Disposition: form-data; name=\"file\"; filename=\"a.jpg\"\r\n\r\nJPEG\r\n--b--\r\n");
			// The controller runs in a request with this multipart content type and body, which
			// UploadToChaos reads and forwards.
			var controller = TestHost.InRequest(new ChaosController(new ChaosService()), contentType: "multipart/form-data; boundary=b", body: body);
			string forwarded = null;
			using (TestHost.Serve(r => { forwarded = r.Url.AbsolutePath + " " + r.ContentType + " " + new System.IO.StreamReader(r.InputStream).ReadToEnd(); return "{\"saved\":1}"; }))
			{
				var result = (JsonResult)controller.UploadToChaos(new FormCollection { { "galleryId", "42" } });
				// The service's answer comes back as the JsonResult's data, as the raw string.
				Assert.Equal("{\"saved\":1}", result.Data);
			}
			Assert.Equal("/upload/42 multipart/form-data; boundary=b " + Encoding.UTF8.GetString(body), forwarded);
			// Outside the Serve block no service answers, and the action gives false instead of
			// throwing.
			Assert.Equal(false, ((JsonResult)controller.UploadToChaos(new FormCollection { { "galleryId", "42" } })).Data);
			// An empty galleryId throws NoNullAllowedException rather than posting.
			Assert.Throws<NoNullAllowedException>(() => controller.UploadToChaos(new FormCollection { { "galleryId", "" } }));
		}

		[Fact]
		public void SubscribeToNewsletterAnswersByTheServicesResult()
		{
			var controller = new NewsletterController();
			// The handler gives result 1 only for this address and list, so "ib" gets 0, which the
			// controller reports as "Remote error".
			using (TestHost.Serve(r => "<response><result>" + (r.QueryString["email"] == "ib@broadcaster.example" && r.QueryString["mailinglistName"] == "nyheder" ? 1 : 0) + "</result></response>"))
			{
				Assert.Equal(true, ((JsonResult)controller.SubscribeToNewsletter("ib@broadcaster.example", "nyheder")).Data);
				Assert.Equal("Remote error", ((JsonResult)controller.SubscribeToNewsletter("ib", "nyheder")).Data);
			}
			// With no service answering, the request fails and the controller reports "Webrequest
			// exception".
			Assert.Equal("Webrequest exception", ((JsonResult)controller.SubscribeToNewsletter("ib@broadcaster.example", "nyheder")).Data);
		}
	}
}
