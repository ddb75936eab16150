/*
 * Drives the VR main scene the same way as the 2D tests: StartVR loads 01_VRMain with the given
 * PlayerPrefs pairs and waits until the sixth content slot has its thumbnail or is hidden. The
 * tests then tap menu, page, pick and mode commands and check the headset state, the content
 * slots, the static links that CtrVRMain keeps for the next scene, and which scene gets loaded.
 * Count reads how often a message appears in the captured log, which lets a test tell a refused
 * page turn from one that was only slow.
 */
using System.Text.RegularExpressions;
using GoogleVR.Demos;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The VR main screen (01_VRMain), jobs V1 to V7.</summary>
	public class VRMainTests : AppTest
	{
		private static void StartVR(params string[] prefs)
		{
			Load("01_VRMain", prefs);
			// Content06 is the last of six slots on a page, so a short page, where it is hidden,
			// also ends the wait.
			Until(() => Get<Image>("Content06").sprite?.texture.width == 320 || !Active("Content06"));
		}

		/// <summary>
		/// Regex.Escape makes the text match literally, so each occurrence in the log counts once.
		/// </summary>
		private int Count(string text) { return Regex.Matches(Log, Regex.Escape(text)).Count; }

		[Fact]
		public void V1_Start_HeadsetModeIn360Category()
		{
			// VRMode "true" enables headset mode with the reticle, and touch rotation stays off.
			StartVR("VRMode", "true", "SelectedCategory", "360Contents");
			Assert.True(GvrViewer.Instance.VRModeEnabled);
			Assert.True(Active("Reticle"));
			Assert.False(Get<RotateWithTouchController>("CameraViewPoint").enabled);
			Assert.True(Active("Canvas2DVideo") && Active("Button_Widevantage"));
			Assert.False(Active("LiveTVPanel"));
			Until(() => TextOf("VRMenu3/Text") == "VR 스포츠");
			Assert.Equal("VR 뉴스 소식 1", TextOf("Content01/Text"));
			Assert.True(Active("Content03/Image_Photo"));
			Assert.False(Active("Content01/Image_Photo"));
		}

		[Fact]
		public void V1_Start_TouchViewingForLiveChannel()
		{
			// VRMode "no" leaves headset mode off and enables touch rotation instead, and the live
			// category hides both 2D canvases and the Widevantage button.
			StartVR("VRMode", "no", "SelectedCategory", "LiveTV", "WVSdkUse", "false");
			Assert.False(GvrViewer.Instance.VRModeEnabled);
			Assert.False(Active("Reticle"));
			Assert.True(Get<RotateWithTouchController>("CameraViewPoint").enabled);
			Assert.False(Active("Canvas2DVideo") || Active("CanvasLiveAndWidevantage") || Obj("Button_Widevantage").activeSelf);
			Assert.Equal("SAMPLE NEWS TV LIVE", TextOf("LiveTVPanel/Text"));
			Assert.Equal("라이브 TV 영상 1", TextOf("Content01/Text"));
		}

		[Fact]
		public void V2_MenuPages_ThreeCategoriesAPageBoundedAtBothEnds()
		{
			StartVR("SelectedCategory", "360Contents");
			Until(() => TextOf("VRMenu1/Text") == "VR 뉴스");
			Tap("CtrYoutubeAPIMananger Call_PrevPageForVRMode");
			// Prev on the first menu page is refused and logs the message once; Next at the last
			// page logs it a second time.
			Until(() => Count("Can't load more") == 1);
			Tap("CtrYoutubeAPIMananger Call_NextPageForVRMode");
			Until(() => TextOf("Content01/Text") == "VR 문화 소식 1");
			Assert.Equal("VR 과학", TextOf("VRMenu2/Text"));
			// The second menu page has only two categories, so its third tab and third slot are
			// hidden.
			Assert.False(Active("VRMenu3") || Active("Content03"));
			Assert.Equal("360_menu_on", Get<Image>("VRMenu1").overrideSprite.name);
			Tap("CtrYoutubeAPIMananger Call_NextPageForVRMode");
			Until(() => Count("Can't load more") == 2);
			Tap("CtrYoutubeAPIMananger Call_PrevPageForVRMode");
			// Going back to the first page restores its first category's six contents.
			Until(() => TextOf("Content06/Text") == "VR 뉴스 소식 6");
			Assert.Equal("VR 스포츠", TextOf("VRMenu3/Text"));
		}

		[Fact]
		public void V2_ContentPages_IndicatorAndListTurnOnlyWhileAnotherPageComes()
		{
			StartVR("SelectedCategory", "360Contents");
			Tap("CtrYoutubeAPIMananger btn_PrevPage");
			// After Prev on page 1, rotating with 0 leaves the content slots untouched.
			Tap("CtrVRMain rotate_RootContentsList 0");
			Assert.Equal("VR 뉴스 소식 1", TextOf("Content01/Text"));
			Tap("CtrYoutubeAPIMananger btn_NextPage");
			Tap("CtrVRMain rotate_RootContentsList 1");
			// When another page is coming, slots clear at once to empty text and the placeholder,
			// and the page indicator moves on.
			Assert.Equal(string.Empty, TextOf("Content01/Text"));
			Assert.Equal("image-loadingEmpty", Get<Image>("Content01").sprite.name);
			Assert.Equal("360_page_on", Get<Image>("VRPage2").overrideSprite.name);
			Frames(0.5f);
			float angle = Obj("RootContentsList").transform.rotation.eulerAngles.y;
			// Halfway, after 30 frames, the list is partway through the turn; it completes to -360
			// after 63 frames, and page 2 then starts at item 7, six per page.
			Assert.InRange(angle, -359, -1);
			Frames(0.55f);
			Assert.Equal(-360, Obj("RootContentsList").transform.rotation.eulerAngles.y);
			Until(() => TextOf("Content01/Text") == "VR 뉴스 소식 7");
		}

		[Fact]
		public void V3_Pick_CountsViewStoresVideoOrOpensPhoto()
		{
			StartVR("SelectedCategory", "360Contents");
			// The view count is read first so the check sees exactly one added view.
			int views = ServerFixture.Current.Views("102");
			Tap("Content02 btn_Selected360Item_InVRSpace");
			Assert.Equal("https://www.youtube.com/watch?v=vid002", CtrVRMain.accessCalledVideoLink);
			Assert.Equal("102", CtrVRMain.accessCalledServerSeq);
			Until(() => Log.Contains("Added ViewCount!"));
			Assert.Equal(views + 1, ServerFixture.Current.Views("102"));
			Tap("Content03 btn_Selected360Item_InVRSpace");
			// A photo pick stores the photo link and loads the photo space on the next frame.
			Assert.EndsWith("/upload/photo/103.png", CtrVRMain.accessCalledPhotoLink);
			Frames(1 / 60f);
			Assert.Equal("03_Space_360Photo", Stubs.Engine.SceneName);
		}

		[Fact]
		public void V4_Play360_ResolvesBestStreamOnWorkerAndLoadsSpace()
		{
			StartVR("SelectedCategory", "360Contents");
			Tap("Content02 btn_Selected360Item_InVRSpace");
			Tap("CtrVRMain btn_2DVideo");
			// For a 360 item, the 2D button does nothing, so no busy indicator appears.
			Assert.False(Active("BusyIndicator"));
			Tap("CtrVRMain btn_3DVideo");
			Assert.True(Active("BusyIndicator"));
			// A second press while the first link is resolved changes nothing.
			System.Threading.SpinWait.SpinUntil(() => CtrVRMain.accessCalledVideoLink?.EndsWith(".mp4") == true, 5000);
			Tap("CtrVRMain btn_3DVideo");
			Until(() => Stubs.Engine.SceneName == "03_Space_360Video");
			// The best stream found is 720 for vid002 but only 360 for vid001, and the watch URL
			// is kept as the native link.
			Assert.Equal("https://rr1.videocdn.example/videoplayback/vid002/720.mp4", CtrVRMain.accessCalledVideoLink);
			Assert.Equal("https://www.youtube.com/watch?v=vid002", CtrVRMain.accessNativeVideoLink);
			Assert.Equal(720, CtrVRMain.accessMaxResolution);

			StartVR("SelectedCategory", "360Contents");
			Tap("Content01 btn_Selected360Item_InVRSpace");
			Tap("CtrVRMain btn_3DVideo");
			Until(() => Stubs.Engine.SceneName == "03_Space_360Video");
			Assert.Equal("https://rr1.videocdn.example/videoplayback/vid001/360.mp4", CtrVRMain.accessCalledVideoLink);
			Assert.Equal(360, CtrVRMain.accessMaxResolution);
		}

		[Fact]
		public void V4_Play2D_ResolvesChannelVideoAndKeepsRssLink()
		{
			StartVR("SelectedCategory", "2DVideo");
			Tap("Content01 btn_Selected360Item_InVRSpace");
			Tap("CtrVRMain btn_3DVideo");
			// In the 2D category, the 3D button is ignored.
			Assert.False(Active("BusyIndicator"));
			Tap("CtrVRMain btn_2DVideo");
			Until(() => Stubs.Engine.SceneName == "03_Space_2DVideo");
			// For a channel video, the native link is the bare video id.
			Assert.Equal("vid026", CtrVRMain.accessNativeVideoLink);
			Assert.Equal("https://rr1.videocdn.example/videoplayback/vid026/720.mp4", CtrVRMain.accessCalledVideoLink);

			StartVR("SelectedCategory", "2DVideo");
			Tap("VRMenu3 btn_SelectedCategory");
			Tap("CtrYoutubeAPIMananger refresh_YoutubeV3Call");
			Until(() => TextOf("Content01/Text") == "RSS 영상 1");
			Tap("Content01 btn_Selected360Item_InVRSpace");
			Tap("CtrVRMain btn_2DVideo");
			Frames(2 / 60f);
			Assert.Equal("03_Space_2DVideo", Stubs.Engine.SceneName);
			// An RSS item keeps its own mp4 link and loads the 2D space within two frames.
			Assert.Equal("https://vr.contentserver.example/upload/rss/2001.mp4", CtrVRMain.accessCalledVideoLink);
		}

		[Fact]
		public void V5_CategoryButtons_WriteCategoryAndHideCanvases()
		{
			StartVR("SelectedCategory", "360Contents");
			// The background is turned by 30 degrees so the reset to 0 can be seen.
			Obj("Background").transform.Rotate(new Vector3(0, 30, 0));
			Tap("CtrVRMain btn_2DCategoryMenu");
			Assert.Equal("2DVideo", PlayerPrefs.GetString("SelectedCategory"));
			// The 2D canvas is still shown after 114 frames and gone after 9 more, and by then the
			// background is back at 0.
			Frames(1.9f);
			Assert.True(Active("Canvas2DVideo"));
			Frames(0.15f);
			Assert.False(Active("Canvas2DVideo") || Active("CanvasLiveAndWidevantage"));
			Assert.Equal(0, Obj("Background").transform.localRotation.eulerAngles.y);
			Tap("CtrVRMain btn_LiveCategoryMenu");
			Assert.Equal("LiveTV", PlayerPrefs.GetString("SelectedCategory"));
			Tap("CtrVRMain btn_WidevantageTVCategoryMenu");
			Assert.Equal("WidevantageTV", PlayerPrefs.GetString("SelectedCategory"));
			Tap("CtrVRMain rotate_AnimationForSideBtn");
			// After 63 frames both canvases are shown again.
			Frames(1.05f);
			Assert.True(Active("Canvas2DVideo") && Active("CanvasLiveAndWidevantage"));
			Tap("CtrVRMain btn_Home");
			Frames(1 / 60f);
			// Home resets the category to 360Contents and reloads 01_VRMain.
			Assert.Equal("360Contents", PlayerPrefs.GetString("SelectedCategory"));
			Assert.Equal("01_VRMain", Stubs.Engine.SceneName);
			Tap("CtrVRMain btn_360CategoryMenu");
			Assert.Equal("360Contents", PlayerPrefs.GetString("SelectedCategory"));
		}

		[Fact]
		public void V6_ModeChange_FlipsViewingAndRecenters()
		{
			StartVR("VRMode", "true", "SelectedCategory", "360Contents");
			// Each mode change writes the opposite VRMode value and toggles headset mode, reticle
			// and head tracking against touch rotation.
			Tap("CtrVRMain btn_ModeChange");
			Assert.Equal("false", PlayerPrefs.GetString("VRMode"));
			Assert.False(GvrViewer.Instance.VRModeEnabled || Active("Reticle") || Get<GvrHead>("GvrHead").trackRotation);
			Assert.True(Get<RotateWithTouchController>("CameraViewPoint").enabled);
			Obj("CameraViewPoint").transform.Rotate(new Vector3(0, 45, 0));
			int recentered = GvrViewer.Instance.recenterCount;
			Tap("CtrVRMain btn_ModeChange");
			Assert.Equal("true", PlayerPrefs.GetString("VRMode"));
			Assert.True(GvrViewer.Instance.VRModeEnabled && Active("Reticle") && Get<GvrHead>("GvrHead").trackRotation);
			Assert.False(Get<RotateWithTouchController>("CameraViewPoint").enabled);
			// Returning to headset mode zeroes the camera's yaw and recenters exactly once.
			Assert.Equal(0, Obj("CameraViewPoint").transform.localRotation.eulerAngles.y);
			Assert.Equal(recentered + 1, GvrViewer.Instance.recenterCount);
		}

		[Fact]
		public void V7_MotionTurnsViewCalibrationPopupAndBackQuits()
		{
			StartVR("SelectedCategory", "360Contents");
			Tap("motion -1 0");
			Frames(10 / 60f);
			// Ten frames at -1 turn both background and canvas group to 8 degrees, checked to
			// three decimal places.
			Assert.Equal(8, Obj("Background").transform.rotation.eulerAngles.y, 3);
			Assert.Equal(8, Obj("CanvasGroup").transform.rotation.eulerAngles.y, 3);
			Tap("motion 1 0");
			Frames(5 / 60f);
			Tap("motion 0.5 0");
			Frames(5 / 60f);
			Tap("motion off");
			// After five frames at 1 and five at 0.5, the turn ends at 4 degrees.
			Assert.Equal(4, Obj("Background").transform.rotation.eulerAngles.y, 3);
			Tap("CtrVRMain ResetPopup");
			Assert.True(Active("Button_ResetCalib"));
			// The calibration button shows for about a second: still active after 57 frames and
			// gone after 63.
			Frames(0.95f);
			Assert.True(Active("Button_ResetCalib"));
			Frames(0.1f);
			Assert.False(Active("Button_ResetCalib"));
			Tap("key Escape");
			Frames(1 / 60f);
			Assert.True(Stubs.Engine.QuitRequested);
		}
	}
}
