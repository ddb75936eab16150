// Stand-in for the YouTube link resolver plug-in (YoutubeUnity): asks the video's watch page
// (blocking, through Stubs.Net) for its streams and picks one by height; a video without
// a watch page (404, or no id) has no stream.
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace YoutubeUnity
{
	public class YoutubeVideo
	{
		public static YoutubeVideo Instance { get; } = new YoutubeVideo();

		/// <summary>The stream URL for that height, or for the best lower one (null when none).</summary>
		public string RequestVideo(string urlOrId, int height)
		{
			return Streams(urlOrId).Where(s => s.height <= height).OrderByDescending(s => s.height).Select(s => s.url).FirstOrDefault();
		}

		public bool RequestVideoQuality(string urlOrId, int height)
		{
			return Streams(urlOrId).Any(s => s.height == height);
		}

		private static (int height, string url)[] Streams(string urlOrId)
		{
			Match m = Regex.Match(urlOrId ?? string.Empty, @"(?:v=|youtu\.be/)([\w-]+)");
			string id = m.Success ? m.Groups[1].Value : urlOrId;
			if (string.IsNullOrEmpty(id)) { return new (int, string)[0]; }
			using System.Net.Http.HttpResponseMessage reply = Stubs.Net.Client.GetAsync(Stubs.Net.Resolve("https://www.youtube.com/watch?v=" + id)).GetAwaiter().GetResult();
			if (!reply.IsSuccessStatusCode) { return new (int, string)[0]; }
			using JsonDocument doc = JsonDocument.Parse(reply.Content.ReadAsStringAsync().GetAwaiter().GetResult());
			return doc.RootElement.GetProperty("streams").EnumerateArray()
				.Select(s => (s.GetProperty("height").GetInt32(), s.GetProperty("url").GetString())).ToArray();
		}
	}
}
