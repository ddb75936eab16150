// The stand-ins' one HTTP client, and the STUB_SERVER setting: when it is set, every request that
// WWW, BestHTTP or YoutubeVideo makes goes to that server with the URL's path and query.
using System;
using System.Net.Http;

namespace Stubs
{
	public static class Net
	{
		internal static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

		public static Uri Resolve(string url)
		{
			Uri uri = new Uri(url);
			string server = Environment.GetEnvironmentVariable("STUB_SERVER");
			return string.IsNullOrEmpty(server) ? uri : new Uri(server.TrimEnd('/') + uri.PathAndQuery);
		}
	}
}
