// Runs a scene as Unity would: starts the server stand-in (unless STUB_SERVER is set), loads the
// scene named on the command line and runs frames at about 60 a second, taking the commands of
// Host.Execute from standard input, one a line.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using Stubs;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = args.Length > 0 ? args[0] : "01_DeviceMain";
			Application.platform = Enum.Parse<RuntimePlatform>(args.Length > 1 ? args[1] : "Android");
			using ContentServer server = new ContentServer();
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("STUB_SERVER")))
			{
				server.Start();
				Environment.SetEnvironmentVariable("STUB_SERVER", server.Url);
			}
			MediaPlayerCtrl.DurationOf = server.DurationMs;
			Scenes.Register();
			Engine.LoadScene(scene);

			BlockingCollection<string> lines = new BlockingCollection<string>();
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null) { lines.Add(line); }
				lines.CompleteAdding();
			}) { IsBackground = true }.Start();

			const float dt = 1f / 60;
			float resumeAt = 0;
			Stopwatch clock = Stopwatch.StartNew();
			long frames = 0;
			while (!Engine.QuitRequested)
			{
				if (Time.time >= resumeAt)
				{
					if (lines.TryTake(out string line)) { resumeAt = Time.time + Host.Execute(line); }
					else if (lines.IsCompleted) { break; }
				}
				Engine.Frame(dt);
				frames++;
				int ahead = (int)(frames * 1000 / 60 - clock.ElapsedMilliseconds);
				if (ahead > 0) { Thread.Sleep(ahead); }
			}
			return 0;
		}
	}
}
