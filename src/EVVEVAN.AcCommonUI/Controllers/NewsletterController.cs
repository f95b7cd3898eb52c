/*
 * Subscribes an address to a named mailing list. It sends a GET to the newsletter service URI
 * taken from app settings, with the list name and the email escaped into the query string, and
 * then reads the XML reply.
 */
using System;
using System.IO;
using System.Net;
using System.Web.Mvc;
using System.Xml;

namespace EVVEVAN.AcCommonUI.Controllers
{
	public class NewsletterController : Controller
	{
		[HttpPost]
		public ActionResult SubscribeToNewsletter(string subscriberEmail, string newsletter)
		{
			try
			{
				var request = (HttpWebRequest)WebRequest.Create((System.Configuration.ConfigurationManager.AppSettings["NewsletterServiceUri"] ?? "https://newsletter.example/list/soap/service.php") + "?VIP_HTTP_AUTH&method=subscribe&mailinglistName=" + Uri.EscapeDataString(newsletter ?? string.Empty) + "&email=" + Uri.EscapeDataString(subscriberEmail ?? string.Empty) + "&ownUserId=0");
				request.Headers.Add(@"SOAP:Action");
				request.Credentials = new NetworkCredential("soap", "<password>");
				request.ContentType = "text/xml;charset=\"utf-8\"";
				request.Accept = "text/xml";
				request.Method = "GET";

				var response = (HttpWebResponse)request.GetResponse();
				var stream = response.GetResponseStream();
				var sr = new StreamReader(stream);

				var xmlDoc = new XmlDocument();
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(sr);

				// Get result of request
				XmlNodeList nl = xmlDoc.GetElementsByTagName("result");

				// The request succeeds only when the first result element holds exactly 1. A reply
				// with no result element throws here and ends in the catch, which returns the
				// exception message.
				if (nl[0].InnerXml == "1")
					return Json(true);
				
				return Json("Remote error");
			}
			catch (Exception)
			{
				return Json("Webrequest exception");
			}
		}
	}
}
