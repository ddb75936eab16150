using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Example;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>The server stand-in on a free port, named by STUB_SERVER, and the example's scenes.</summary>
	public sealed class ServerFixture : IDisposable
	{
		public static ContentServer Current { get; private set; }
		public readonly ContentServer Server = new ContentServer();

		public ServerFixture()
		{
			Current = Server;
			Server.Start();
			Environment.SetEnvironmentVariable("STUB_SERVER", Server.Url);
			MediaPlayerCtrl.DurationOf = Server.DurationMs;
			Scenes.Register();
		}

		public void Dispose() { Server.Dispose(); }
	}

	[CollectionDefinition("app")]
	public class AppCollection : ICollectionFixture<ServerFixture> { }

	/// <summary>Loads a scene of the example after a fresh start, taps and runs frames as the host does.</summary>
	[Collection("app")]
	public abstract class AppTest
	{
		protected readonly StringWriter log = new StringWriter();

		protected AppTest()
		{
			Console.SetOut(TextWriter.Synchronized(log));
			Engine.Reset();
			Application.platform = RuntimePlatform.Android;
			MotionSdkLib.mIsConnected = false;
			MotionSdkLib.mLoadingStatus = 0;
			MotionSdkLib.landscapeLeft = true;
		}

		protected static void Load(string scene, params string[] prefs)
		{
			for (int i = 0; i < prefs.Length; i += 2) { PlayerPrefs.SetString(prefs[i], prefs[i + 1]); }
			Engine.LoadScene(scene);
		}

		protected static void Tap(string command) { Host.Execute(command); }

		/// <summary>Runs frames for that many seconds of game time.</summary>
		protected static void Frames(float seconds)
		{
			for (int i = (int)System.Math.Round(seconds * 60); i > 0; i--) { Engine.Frame(1f / 60); }
		}

		/// <summary>Runs frames until the condition holds (at most 20 s of wall time).</summary>
		protected static void Until(Func<bool> condition)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!condition() && clock.Elapsed.TotalSeconds < 20)
			{
				Engine.Frame(1f / 60);
				Thread.Sleep(2);
			}
			Assert.True(condition(), "timed out");
		}

		protected static GameObject Obj(string path) { return Host.Find(path); }

		protected static T Get<T>(string path) where T : class { return Obj(path).GetComponent<T>(); }

		protected static string TextOf(string path) { return Get<Text>(path).text; }

		protected static string Label(string row, string label = "UILabel") { return Get<UILabel>(row + "/" + label).text; }

		protected static bool Active(string path) { return Obj(path).activeInHierarchy; }

		protected string Log { get { return log.ToString(); } }
	}
}
