/*
 * Tests drive the app's video and photo spaces through a shared harness. Each test loads a scene,
 * sometimes with extra string pairs such as "VRMode", "true", and advances simulated time with
 * Frames. It then taps targets given as "Object method" strings and asserts on player state,
 * active objects and the current scene name. Play360 is the common route from 01_VRMain into the
 * 360 video space. Static links on CtrVRMain and the GvrViewer instance are shared state that
 * tests set before a scene starts.
 */
using GoogleVR.Demos;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The video and photo spaces (03_Space_*), jobs S1 to S6.</summary>
	public class VideoSpaceTests : AppTest
	{
		private const string Stream720 = "https://rr1.videocdn.example/videoplayback/vid002/720.mp4";

		private static MediaPlayerCtrl Player(string name) { return Get<MediaPlayerCtrl>(name); }

		/// <summary>From 01_VRMain: picks the second 360 item and plays it.</summary>
		private static void Play360(string appMain = "")
		{
			Load("01_VRMain", "SelectedCategory", "360Contents", "AppMain", appMain);
			// Waiting until Content02 is active and carries sequence "102" ensures the list is
			// filled before the tap, so the tap hits a populated item.
			Until(() => Active("Content02") && Get<CtrEachContentsInfo>("Content02").contents_Seq == "102");
			Tap("Content02 btn_Selected360Item_InVRSpace");
			Tap("CtrVRMain btn_3DVideo");
			Until(() => Stubs.Engine.SceneName == "03_Space_360Video");
			// Two frames at 60 fps let the new scene's start-up run before the caller asserts.
			Frames(2 / 60f);
		}

		[Fact]
		public void S1_Space360_PlaysChosenLinkShowsTotalTimeAndGoesBack()
		{
			// The AppMain value "360Main" makes the first Escape return to 01_VRMain.
			Play360("360Main");
			Assert.Equal(Stream720, Player("Video360").loaded);
			// Total time is shown as minutes, a spaced colon, then two-digit seconds.
			Assert.Equal("2 : 42", TextOf("Text_EntireTime"));
			Assert.True(Active("Reticle") && Get<GvrHead>("GvrHead").trackRotation);
			Tap("key Escape");
			Frames(1 / 60f);
			Assert.Equal("01_VRMain", Stubs.Engine.SceneName);
			Until(() => Active("Content03") && TextOf("Content03/Text") == "VR 뉴스 소식 3");
			Tap("Content03 btn_Selected360Item_InVRSpace");
			// AppMain is changed after the scene loaded, so the value in effect at the second
			// Escape is what sends it to 01_DeviceMain.
			PlayerPrefs.SetString("AppMain", "DeviceMain");
			Frames(2 / 60f);
			Tap("key Escape");
			Frames(1 / 60f);
			Assert.Equal("01_DeviceMain", Stubs.Engine.SceneName);
		}

		[Fact]
		public void S2_Controls_PauseVolumeAndQualityChangeOnThe360Player()
		{
			Play360();
			// The same button toggles between pause and play, swapping the Icon_Play and
			// Icon_Pause objects.
			Tap("CtrVideoManager btn_Play");
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, Player("Video360").GetCurrentState());
			Assert.True(Active("Icon_Play") && !Active("Icon_Pause"));
			Tap("CtrVideoManager btn_Play");
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Player("Video360").GetCurrentState());
			Assert.True(Active("Icon_Pause"));
			Tap("drag VolumeSlider 0.3");
			Assert.Equal(0.3f, Player("Video360").volume);
			// Switching quality shows BusyIndicator until the other stream is loaded. The seek
			// position must then fall between 1000 and 1200, so playback resumes near where it
			// was, and the indicator must be hidden again.
			Tap("CtrVideoManager btn_otherQualityVideoStart");
			Assert.True(Active("BusyIndicator"));
			Until(() => Player("Video360").loaded == "https://rr1.videocdn.example/videoplayback/vid002/360.mp4");
			Assert.InRange(Player("Video360").GetSeekPosition(), 1000, 1200);
			Assert.False(Active("BusyIndicator"));
		}

		[Fact]
		public void S2_Controls_ActOnThe2DPlayerWhenThe360OneIsHidden()
		{
			// The link is set before Load because the scene reads it while starting.
			CtrVRMain.accessCalledVideoLink = Stream720;
			Load("03_Space_2DVideo");
			Frames(2 / 60f);
			Assert.Equal(Stream720, Player("Video2D").loaded);
			Tap("CtrVideoManager btn_Play");
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED, Player("Video2D").GetCurrentState());
			Tap("drag VolumeSlider 0.5");
			Assert.Equal(0.5f, Player("Video2D").volume);
			// The hidden 360 player keeps volume 1, so the slider acts only on the visible 2D
			// player.
			Assert.Equal(1, Player("Video360").volume);
			// The quality change here needs the native link to produce the other stream.
			CtrVRMain.accessNativeVideoLink = "https://www.youtube.com/watch?v=vid002";
			Tap("CtrVideoManager btn_otherQualityVideoStart");
			Until(() => Player("Video2D").loaded == "https://rr1.videocdn.example/videoplayback/vid002/360.mp4");
			Assert.Null(Player("Video360").loaded);
		}

		[Fact]
		public void S3_ModeChange_SwapsSettingsCanvasAndViewing()
		{
			Load("03_Space_360Photo", "VRMode", "true");
			Frames(1 / 60f);
			// The current VR flag is kept so the toggle can be shown to flip it.
			bool vr = GvrViewer.Instance.VRModeEnabled;
			Tap("CtrVRDimensionManager btn_ModeChange");
			Assert.Equal("false", PlayerPrefs.GetString("VRMode"));
			Assert.Equal(RenderMode.ScreenSpaceOverlay, Get<Canvas>("CanvasSettings").renderMode);
			Assert.False(Active("InitViewPoint") || Active("Reticle") || Get<GvrHead>("GvrHead").trackRotation);
			Assert.True(Get<RotateWithTouchController>("CameraViewPoint").enabled);
			Assert.NotEqual(vr, GvrViewer.Instance.VRModeEnabled);
			Assert.False(Obj("CanvasSettings").activeSelf);
			// Leaving VR resets the settings group's colour to white.
			Assert.Equal(Color.white.ToString(), Get<MeshRenderer>("Group_Settings").material.color.ToString());
			// The canvas is moved to zero so the next assert proves that returning to VR restores
			// (0, 1, 3).
			Obj("CanvasSettings").transform.localPosition = Vector3.zero;
			// Switching back to VR must recenter exactly once.
			int recentered = GvrViewer.Instance.recenterCount;
			Tap("CtrVRDimensionManager btn_ModeChange");
			Assert.Equal(RenderMode.WorldSpace, Get<Canvas>("CanvasSettings").renderMode);
			Assert.Equal(new Vector3(0, 1, 3), Obj("CanvasSettings").transform.localPosition);
			Assert.True(Active("InitViewPoint") && Active("Reticle") && Get<GvrHead>("GvrHead").trackRotation);
			Assert.Equal(recentered + 1, GvrViewer.Instance.recenterCount);
		}

		[Fact]
		public void S4_Space2D_StartsTouchOrHeadsetViewingAndGoesBack()
		{
			// VR is switched on first, so the following check proves that VRMode "false" turns it
			// off at load.
			GvrViewer.Instance.VRModeEnabled = true;
			Load("03_Space_2DVideo", "VRMode", "false", "AppMain", "360Main");
			Frames(1 / 60f);
			Assert.False(GvrViewer.Instance.VRModeEnabled);
			PlayerPrefs.SetString("VRMode", "true");
			Load("03_Space_2DVideo");
			Frames(1 / 60f);
			Assert.True(GvrViewer.Instance.VRModeEnabled);
			Tap("key Escape");
			Frames(1 / 60f);
			Assert.Equal("01_VRMain", Stubs.Engine.SceneName);
		}

		[Fact]
		public void S5_Share_OnThePhoneOnly()
		{
			Load("03_Space_2DVideo", "ShareTitle", "VR 뉴스 소식 1", "ShareURL", "https://www.youtube.com/watch?v=vid001");
			Tap("ShareManager btn_Share");
			Frames(1 / 60f);
			// The share text joins the title, the URL and a fixed closing line with newlines.
			Assert.Contains("Share: VR 뉴스 소식 1\nhttps://www.youtube.com/watch?v=vid001\n:: 미리내미디어 VR뉴스룸의 세계로 초대합니다!  ::", Log);
			Application.platform = RuntimePlatform.WindowsEditor;
			Tap("ShareManager btn_Share");
			Assert.Contains("Can't share in Current Environment", Log);
		}

		[Fact]
		public void S6_VideoPlayer_LoadsLoopsPlaysLaterShowsAndStops()
		{
			Load("03_Space_360Video");
			Frames(1 / 60f);
			MediaPlayerCtrl emt = Player("EMTVideoDisplay");
			Tap("VideoPlayer PlayVideo " + Stream720);
			Assert.Equal(Stream720, emt.loaded);
			Assert.True(emt.m_bLoop);
			// At 0.95 s the player is still READY. After 0.1 s more it is PLAYING, so playback
			// starts only after about one second.
			Frames(0.95f);
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.READY, emt.GetCurrentState());
			Frames(0.1f);
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, emt.GetCurrentState());
			Tap("VideoPlayer ShowDiplay true");
			Assert.True(Active("EMTVideoDisplay"));
			Assert.False(Active("OVRVideoDisplay") || Active("WebGLDisplay"));
			Tap("VideoPlayer ShowDiplay false");
			Assert.False(Active("EMTVideoDisplay"));
			Tap("VideoPlayer StopVideo");
			Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.STOPPED, emt.GetCurrentState());
		}

		[Fact]
		public void S6_VideoPlayer_PlayerInErrorUsesHeadsetDisplay()
		{
			GameObject host = new GameObject("Player");
			// The host stays inactive while its fields are wired, so the component's start-up sees
			// every reference once it is activated.
			host.SetActive(false);
			VideoPlayer player = host.AddComponent<VideoPlayer>();
			player.mediaPlayer = new GameObject("EMT").AddComponent<MediaPlayerCtrl>();
			player.mediaPlayer.Load(string.Empty);
			player.EMTVideoDisplay = player.mediaPlayer.gameObject;
			player.ovrVideoDisplay = new GameObject("OVR");
			player.ovrMoviePlayer = player.ovrVideoDisplay.AddComponent<OVRMoviePlayer>();
			player.webGLDisplay = new GameObject("WebGL");
			host.SetActive(true);
			// With the player loaded this way, start-up chooses the OVR display and hides the EMT
			// one.
			Assert.True(player.ovrVideoDisplay.activeSelf);
			Assert.False(player.EMTVideoDisplay.activeSelf);
			player.PlayVideo(Stream720);
			Assert.True(player.ovrMoviePlayer.playing);
			Assert.Equal(Stream720, player.ovrMoviePlayer.movieName);
			player.StopVideo();
			Assert.False(player.ovrMoviePlayer.playing);
		}
	}
}
