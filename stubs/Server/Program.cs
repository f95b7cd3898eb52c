// Stand-in server for the outside services that this project calls and that can't be had here: the Chaos API
// (ChaosService), the Chaos upload service (ChaosController.UploadToChaos), the newsletter service (NewsletterController)
// and the live page API (LivePageService). It listens on 127.0.0.1 at the port of its first argument and reads its data
// from the folder of its second (default: the current folder): chaos.json and livepage.json. Uploads and subscriptions
// are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVVEVAN.Stubs.Server
{
	public static class Program
	{
		private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
		private static Dictionary<string, JArray> _chaosFolders;
		private static Dictionary<string, JObject> _livePages;
		private static readonly Dictionary<string, KeyValuePair<string, byte[]>> ChaosFiles = new Dictionary<string, KeyValuePair<string, byte[]>>();
		private static readonly Dictionary<string, HashSet<string>> MailingLists = new Dictionary<string, HashSet<string>>();

		public static void Main(string[] args)
		{
			var dataFolder = args.Length > 1 ? args[1] : ".";
			_chaosFolders = JsonConvert.DeserializeObject<Dictionary<string, JArray>>(File.ReadAllText(Path.Combine(dataFolder, "chaos.json")));
			_livePages = JsonConvert.DeserializeObject<Dictionary<string, JObject>>(File.ReadAllText(Path.Combine(dataFolder, "livepage.json")));
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
			listener.Start();
			Console.WriteLine("Stub server on http://127.0.0.1:" + args[0] + "/");
			while (true)
			{
				var context = listener.GetContext();
				try
				{
					Handle(context.Request, context.Response);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
					context.Response.StatusCode = 500;
				}
				Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url + " " + context.Response.StatusCode);
				context.Response.Close();
			}
		}

		private static void Handle(HttpListenerRequest request, HttpListenerResponse response)
		{
			var segments = request.Url.AbsolutePath.Trim('/').Split('/');
			var last = segments[segments.Length - 1];
			switch (segments[0])
			{
				case "chaos-api":
					_chaosFolders.TryGetValue(last, out var folder);
					WriteJson(response, folder);
					break;
				case "chaos-upload":
					WriteJson(response, Upload(request, last));
					break;
				case "chaos-files":
					var key = segments[1] + "/" + last;
					if (ChaosFiles.ContainsKey(key))
						Write(response, ChaosFiles[key].Key, ChaosFiles[key].Value);
					else
						response.StatusCode = 404;
					break;
				case "newsletter":
					var result = request.QueryString["method"] == "subscribe" && Subscribe(request.QueryString["mailinglistName"], request.QueryString["email"]) ? 1 : 0;
					Write(response, "text/xml", Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><response><result>" + result + "</result></response>"));
					break;
				case "livepage":
					_livePages.TryGetValue(last, out var livePage);
					WriteJson(response, livePage);
					break;
				default:
					response.StatusCode = 404;
					break;
			}
		}

		/// <summary>Keeps each file of the multipart post as an image asset of a new object in the folder.</summary>
		private static JArray Upload(HttpListenerRequest request, string folderId)
		{
			var boundary = "--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
			string body;
			using (var reader = new StreamReader(request.InputStream, Latin1))
				body = reader.ReadToEnd();
			if (!_chaosFolders.ContainsKey(folderId))
				_chaosFolders[folderId] = new JArray();
			var added = new JArray();
			foreach (var part in body.Split(new[] { boundary }, StringSplitOptions.None))
			{
				var headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
				var headers = headerEnd < 0 ? "" : part.Substring(0, headerEnd);
				var fileName = Header(headers, "filename=\"");
				if (string.IsNullOrEmpty(fileName))
					continue;
				var id = Guid.NewGuid().ToString();
				fileName = Path.GetFileName(fileName.Replace('\\', '/'));
				ChaosFiles[id + "/" + fileName] = new KeyValuePair<string, byte[]>(Header(headers, "Content-Type: ") ?? "application/octet-stream",
					Latin1.GetBytes(part.Substring(headerEnd + 4, part.Length - headerEnd - 6)));
				var url = "http://" + request.Url.Authority + "/chaos-files/" + id + "/" + Uri.EscapeDataString(fileName);
				var chaosObject = JObject.FromObject(new
				{
					Guid = id,
					Metadata = new { Name = fileName, Email = "", Description = fileName },
					Files = new[] { new { Type = "image", Assets = new[] { new { Url = url, Type = "image" } } } }
				});
				_chaosFolders[folderId].Add(chaosObject);
				added.Add(chaosObject);
			}
			return added;
		}

		private static string Header(string headers, string name)
		{
			var start = headers.IndexOf(name, StringComparison.OrdinalIgnoreCase);
			if (start < 0)
				return null;
			start += name.Length;
			var end = headers.IndexOfAny(new[] { '"', '\r', '\n', ';' }, start);
			return end < 0 ? headers.Substring(start) : headers.Substring(start, end - start);
		}

		/// <summary>Takes a valid address onto the list once.</summary>
		private static bool Subscribe(string list, string email)
		{
			try
			{
				if (new MailAddress(email ?? "").Address != email || string.IsNullOrEmpty(list))
					return false;
			}
			catch (FormatException)
			{
				return false;
			}
			if (!MailingLists.ContainsKey(list))
				MailingLists[list] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			return MailingLists[list].Add(email);
		}

		/// <summary>Writes the JSON, or answers 404 where there is none.</summary>
		private static void WriteJson(HttpListenerResponse response, JToken json)
		{
			if (json == null)
				response.StatusCode = 404;
			else
				Write(response, "application/json", Encoding.UTF8.GetBytes(json.ToString(Formatting.None)));
		}

		private static void Write(HttpListenerResponse response, string contentType, byte[] content)
		{
			response.ContentType = contentType;
			response.OutputStream.Write(content, 0, content.Length);
		}
	}
}
