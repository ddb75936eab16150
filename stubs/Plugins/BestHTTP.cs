// Stand-in for the BestHTTP plug-in: real HTTP GETs (through Stubs.Net), at most
// HTTPManager.MaxConnectionPerServer at a time to one host, whose callbacks run on the main
// thread during a frame.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace BestHTTP
{
	public enum HTTPRequestStates { Initial, Queued, Processing, Finished, Error, Aborted, ConnectionTimedOut, TimedOut }

	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

	public static class HTTPManager
	{
		public static byte MaxConnectionPerServer = 4;
		private static readonly ConcurrentDictionary<string, SemaphoreSlim> perServer = new ConcurrentDictionary<string, SemaphoreSlim>();
		private static readonly ConcurrentQueue<HTTPRequest> finished = new ConcurrentQueue<HTTPRequest>();

		internal static SemaphoreSlim Slots(Uri uri)
		{
			return perServer.GetOrAdd(uri.Authority, _ => new SemaphoreSlim(MaxConnectionPerServer));
		}

		internal static void Finish(HTTPRequest request) { finished.Enqueue(request); }

		/// <summary>Runs the callbacks of the finished requests; called by the engine each frame.</summary>
		internal static void Dispatch()
		{
			while (finished.TryDequeue(out HTTPRequest r))
			{
				Stubs.Engine.Guard(() => { r.Callback(r, r.Response); return null; }, "HTTP callback");
			}
		}
	}

	public class HTTPRequest
	{
		public Uri Uri { get; private set; }
		public object Tag { get; set; }
		public HTTPRequestStates State { get; private set; }
		public Exception Exception { get; private set; }
		public HTTPResponse Response { get; private set; }
		internal OnRequestFinishedDelegate Callback { get; private set; }

		public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback)
		{
			Uri = uri;
			Callback = callback;
		}

		public HTTPRequest Send()
		{
			State = HTTPRequestStates.Queued;
			Uri target = Stubs.Net.Resolve(Uri.ToString());
			SemaphoreSlim slots = HTTPManager.Slots(target);
			Task.Run(async () =>
			{
				await slots.WaitAsync();
				try
				{
					State = HTTPRequestStates.Processing;
					var resp = await Stubs.Net.Client.GetAsync(target);
					Response = new HTTPResponse((int)resp.StatusCode, resp.ReasonPhrase, await resp.Content.ReadAsByteArrayAsync());
					State = HTTPRequestStates.Finished;
				}
				catch (Exception e)
				{
					Exception = e;
					// A timeout also ends here as Error; the real BestHTTP reports it as
					// ConnectionTimedOut or TimedOut instead.
					State = HTTPRequestStates.Error;
				}
				finally { slots.Release(); }
				HTTPManager.Finish(this);
			});
			return this;
		}
	}

	public class HTTPResponse
	{
		public int StatusCode { get; private set; }
		public string Message { get; private set; }
		public byte[] Data { get; private set; }
		/// <summary>
		/// Always false in this stub; the real BestHTTP gives true for a response served from its
		/// cache.
		/// </summary>
		public bool IsFromCache { get { return false; } }
		public bool IsSuccess { get { return StatusCode >= 200 && StatusCode < 300; } }
		public string DataAsText { get { return System.Text.Encoding.UTF8.GetString(Data); } }

		internal HTTPResponse(int statusCode, string message, byte[] data)
		{
			StatusCode = statusCode;
			Message = message;
			Data = data;
		}
	}
}
