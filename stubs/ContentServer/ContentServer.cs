// Stand-in for the content server (getCategories.php, getNews.php, getRssArticles.php, addCnt.php,
// its images) and for YouTube (search, watch pages, thumbnails): one HTTP server on 127.0.0.1 that
// answers from data/data.json beside it, with real filtering, paging, view counts and page tokens.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace Stubs
{
	public sealed class ContentServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly JsonObject data;
		private readonly ConcurrentDictionary<string, int> viewCounts = new ConcurrentDictionary<string, int>();
		private readonly byte[] thumbPng;
		private readonly byte[] photoPng;

		public string Url { get; private set; }

		public ContentServer()
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "ContentServer", "data");
			data = JsonNode.Parse(File.ReadAllText(Path.Combine(dir, "data.json"))).AsObject();
			thumbPng = File.ReadAllBytes(Path.Combine(dir, "thumb.png"));
			photoPng = File.ReadAllBytes(Path.Combine(dir, "photo.png"));
		}

		/// <summary>Starts on a free loopback port.</summary>
		public void Start()
		{
			ContentServer server = this;
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server.Url = "http://127.0.0.1:" + port;
			server.listener.Prefixes.Add(server.Url + "/");
			server.listener.Start();
			Task.Run(server.Serve);
		}

		public void Dispose()
		{
			if (listener.IsListening) { listener.Close(); }
		}

		/// <summary>The length in ms of the video behind a stream or RSS address (0 if none).</summary>
		public int DurationMs(string url)
		{
			JsonNode item = Items("videos").FirstOrDefault(v => url.Contains("/" + (string)v["id"] + "/"))
				?? Items("rss").FirstOrDefault(r => (string)r["url"] == url);
			return item == null ? 0 : (int)item["duration"] * 1000;
		}

		/// <summary>The views counted for an item so far.</summary>
		public int Views(string seq) { return viewCounts.TryGetValue(seq, out int n) ? n : 0; }

		private IEnumerable<JsonNode> Items(string key) { return data[key].AsArray(); }

		private async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext ctx;
				try { ctx = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Answer(ctx));
			}
		}

		private void Answer(HttpListenerContext ctx)
		{
			lock (data) { Respond(ctx); }
		}

		private void Respond(HttpListenerContext ctx)
		{
			var q = ctx.Request.QueryString;
			string path = ctx.Request.Url.AbsolutePath;
			int status = 200;
			byte[] body;
			string type = "application/json; charset=utf-8";
			switch (path)
			{
				case "/upload/api/getCategories.php":
					body = Json(new JsonObject { ["list"] = Copy(data[q["type"] == "video" ? "videoCategories" : "categories"]) });
					break;
				case "/upload/api/getNews.php":
					body = Json(Page(Items("news").Where(n => (string)n["cate"] == q["cate"]), q["page"], q["count"], false));
					break;
				case "/upload/api/getRssArticles.php":
					body = Json(Page(Items("rss").Where(n => (string)n["cate"] == q["seq"]), q["page"], q["count"], true));
					break;
				case "/upload/api/addCnt.php":
					if (Items("news").Any(n => (string)n["seq"] == q["seq"]))
					{
						body = Encoding.UTF8.GetBytes(viewCounts.AddOrUpdate(q["seq"], 1, (k, c) => c + 1).ToString());
					}
					else { status = 404; body = Encoding.UTF8.GetBytes("no item " + q["seq"]); }
					type = "text/plain; charset=utf-8";
					break;
				case "/youtube/v3/search":
					body = Json(Search(q["channelId"], q["maxResults"], q["pageToken"]));
					break;
				// This answers JSON with one stream address per height listed in the data, whereas
				// YouTube's watch page is HTML.
				case "/watch":
					JsonNode video = Items("videos").FirstOrDefault(v => (string)v["id"] == q["v"]);
					if (video == null) { status = 404; body = Encoding.UTF8.GetBytes("{}"); break; }
					JsonArray streams = new JsonArray();
					foreach (JsonNode h in video["heights"].AsArray())
					{
						streams.Add(new JsonObject { ["height"] = (int)h, ["url"] = "https://rr1.videocdn.example/videoplayback/" + q["v"] + "/" + (int)h + ".mp4" });
					}
					body = Json(new JsonObject { ["streams"] = streams });
					break;
				default:
					body = Image(path);
					type = "image/png";
					if (body == null) { status = 404; body = Encoding.UTF8.GetBytes("not found"); type = "text/plain"; }
					break;
			}
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = type;
			ctx.Response.OutputStream.Write(body, 0, body.Length);
			ctx.Response.Close();
		}

		/// <summary>One page (1 and 10 a page unless asked) of the items, with the page count.</summary>
		private static JsonObject Page(IEnumerable<JsonNode> items, string page, string count, bool rss)
		{
			List<JsonNode> all = items.ToList();
			int size = int.TryParse(count, out int c) && c > 0 ? c : 10;
			int number = int.TryParse(page, out int p) && p > 0 ? p : 1;
			string[] fields = { "seq", "title", "content", "thumb", "img", "url", "type", "upload_type", "regdate" };
			JsonArray list = new JsonArray();
			foreach (JsonNode n in all.Skip((number - 1) * size).Take(size))
			{
				JsonObject o = new JsonObject();
				foreach (string f in rss ? fields.Append("link_page") : fields) { o[f] = (string)n[f]; }
				list.Add(o);
			}
			return new JsonObject { ["pagecnt"] = ((all.Count + size - 1) / size).ToString(), ["list"] = list };
		}

		/// <summary>A channel's videos, newest first, maxResults a page, with page tokens where a page exists.</summary>
		private JsonObject Search(string channel, string maxResults, string pageToken)
		{
			List<JsonNode> all = Items("videos").Where(v => (string)v["channel"] == channel)
				.OrderByDescending(v => (string)v["publishedAt"], StringComparer.Ordinal).ToList();
			// A zero or unreadable count falls back to 5 and there is no upper limit, whereas the
			// YouTube Data API takes maxResults from 0, meaning no items, to 50.
			int size = int.TryParse(maxResults, out int m) && m > 0 ? m : 5;
			// A page token is "PT" plus the item offset, so PT10 starts at the eleventh video;
			// YouTube's page tokens are opaque strings.
			int offset = pageToken != null && pageToken.StartsWith("PT") && int.TryParse(pageToken.Substring(2), out int o) ? o : 0;
			JsonArray items = new JsonArray();
			foreach (JsonNode v in all.Skip(offset).Take(size))
			{
				items.Add(new JsonObject
				{
					["id"] = new JsonObject { ["videoId"] = (string)v["id"] },
					["snippet"] = new JsonObject
					{
						["title"] = (string)v["title"],
						["description"] = (string)v["description"],
						["publishedAt"] = (string)v["publishedAt"],
						["thumbnails"] = new JsonObject { ["high"] = new JsonObject { ["url"] = "https://i.ytimg.com/vi/" + v["id"] + "/hqdefault.jpg" } },
					},
				});
			}
			JsonObject result = new JsonObject();
			if (offset > 0) { result["prevPageToken"] = "PT" + Math.Max(0, offset - size); }
			if (offset + size < all.Count) { result["nextPageToken"] = "PT" + (offset + size); }
			result["items"] = items;
			return result;
		}

		/// <summary>The placeholder PNG of a thumbnail or photo that the data names (YouTube's mqdefault only).</summary>
		private byte[] Image(string path)
		{
			// Only the mqdefault size is served, while YouTube also serves other sizes such as the
			// hqdefault that Search names.
			if (path.StartsWith("/vi/") && path.EndsWith("/mqdefault.jpg"))
			{
				string id = path.Split('/')[2];
				return Items("videos").Any(v => (string)v["id"] == id) ? thumbPng : null;
			}
			foreach (JsonNode n in Items("news").Concat(Items("rss")))
			{
				if (new Uri((string)n["thumb"]).AbsolutePath == path) { return thumbPng; }
				if ("/upload/" + (string)n["img"] == path) { return photoPng; }
			}
			return null;
		}

		private static JsonNode Copy(JsonNode node) { return JsonNode.Parse(node.ToJsonString()); }

		private static byte[] Json(JsonNode node)
		{
			return Encoding.UTF8.GetBytes(node.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
		}
	}
}
