using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>The 2D main screen (01_DeviceMain), jobs D1 to D11.</summary>
	public class DeviceMainTests : AppTest
	{
		/// <summary>
		/// A row counts as loaded once its texture is 320 pixels wide, the width every downloaded
		/// thumbnail in these tests has. The null-conditional makes a row with no texture yet read
		/// as not loaded instead of throwing.
		/// </summary>
		private static bool ThumbLoaded(string row) { return Get<UITexture>(row + "/Texture").mainTexture?.width == 320; }

		private static void Start360()
		{
			Load("01_DeviceMain", "SelectedCategory", "360Contents");
			// Item10 is the tenth and last row of the first 360 page, and Side2D01 becomes active
			// only once the side navigation is built, so both the list and the side menu are
			// ready.
			Until(() => ThumbLoaded("Item10") && Obj("Side2D01").activeSelf);
		}

		/// <summary>
		/// Returns null when the image has no override sprite, so an off or unset tab compares
		/// unequal to any name.
		/// </summary>
		private static string Sprite(string path) { return Get<Image>(path).overrideSprite?.name; }

		[Fact]
		public void D1_Start360_FillsMenuSideNavigationAndList()
		{
			Start360();
			// The expected strip width is written as a sum and comes to 580.
			Assert.Equal(350 + 2 * 115, Get<RectTransform>("MenuScrollRoot").sizeDelta.x);
			Assert.Equal("VR 뉴스", TextOf("Menu01/Text"));
			Assert.False(Obj("Menu06").activeSelf);
			Assert.Equal("Device_menu_on", Sprite("Menu01"));
			Assert.True(Obj("SideVR01/Selected").activeSelf);
			Assert.Equal(-60, Obj("SideVR01").transform.localPosition.y);
			Assert.Equal(-270, Obj("Side2D01").transform.localPosition.y);
			Assert.Equal("- RSS 영상 뉴스", TextOf("Side2D03/Text"));
			Assert.Equal(450, Get<RectTransform>("SideScrollRoot").sizeDelta.y);
			Assert.Equal("VR 뉴스 소식 1", Label("Item01"));
			// The date label carries a prefix ahead of the server's timestamp.
			Assert.Equal("게재일자 : 2026-11-28 09:00:00", Label("Item01", "UILabel_Date"));
			// The description label holds a single line, with no newline in it.
			Assert.DoesNotContain("\n", Label("Item01", "UILabel_Desc"));
			// Row 3 is a photo and row 1 a video, so each shows its own type icon.
			Assert.True(Obj("Item03/Texture_Photo").activeSelf);
			Assert.True(Obj("Item01/Texture_Video").activeSelf);
			// The manager holds exactly the ten rows of the first page.
			Assert.Equal(10, ContentsInfoManager.getInstance.listItems.Count);
		}

		[Fact]
		public void D1_StartChannel_ListsYoutubeSearchWithMqThumbnails()
		{
			Load("01_DeviceMain", "SelectedCategory", "2DVideo");
			Until(() => ThumbLoaded("Item10"));
			Assert.Equal("연합 뉴스 채널", TextOf("Menu01/Text"));
			Assert.False(Obj("Menu04").activeSelf);
			Assert.Equal("뉴스 영상 1", Label("Item01"));
			Assert.Equal("게재일자 : 2026-11-27 08:30:15", Label("Item01", "UILabel_Date"));
			// The row stores the maxresdefault address for its thumbnail.
			Assert.EndsWith("/maxresdefault.jpg", Get<CtrEachContentsInfo>("Item01").contents_ThumbnailsURL);
			Assert.True(Obj("Side2D01/Selected").activeSelf);
		}

		[Fact]
		public void D2_SideNavigation_OpensSlidesAndClosesAfterTween()
		{
			Start360();
			Tap("CtrDeviceMain btn_SideNavigation");
			// Opening the menu shows the dimming background at once and disables list scrolling,
			// so drags can't reach the list under it.
			Assert.True(Active("Image_SideBackground"));
			Assert.False(Get<UIScrollView>("NGUIScrollView").enabled);
			// 0.2 s is 12 frames, enough for the slide tween to reach x = 250.
			Frames(0.2f);
			Assert.Equal(250, Obj("SideNavigationMenu").transform.localPosition.x);
			Tap("CtrDeviceMain btn_HideSideNavigation");
			Assert.False(Active("Image_SideBackground"));
			// Hiding drops the background at once but keeps the menu active until its tween ends.
			Assert.True(Active("SideNavigationMenu"));
			Frames(0.2f);
			// After 12 more frames the menu is inactive, scrolling is back on and the menu rests
			// at x = 0.
			Assert.False(Active("SideNavigationMenu"));
			Assert.True(Get<UIScrollView>("NGUIScrollView").enabled);
			Assert.Equal(0, Obj("SideNavigationMenu").transform.localPosition.x);
		}

		[Fact]
		public void D2_Settings_PopupByMotionSdkAndToggleLockedWhileSdkNotInitialised()
		{
			Start360();
			Tap("CtrDeviceMain btn_SideNavigation");
			Tap("CtrDeviceMain btn_SideNaviSettings");
			// With mLoadingStatus still 0, the settings button opens the device checker popup and
			// not the settings popup.
			Assert.True(Active("DeviceCheckerPopup"));
			Assert.False(Active("SettingsPopup"));
			MotionSdkLib.mLoadingStatus = 1;
			Tap("CtrDeviceMain btn_SideNaviSettings");
			Assert.True(Active("SettingsPopup"));
			Tap("CtrDeviceMain btn_settingsType false");
			Assert.Equal("false", PlayerPrefs.GetString("WVSdkUse"));
			Assert.True(Active("Image_Off"));
			// With WVInitSDK set to "false", switching the SDK on is refused: WVSdkUse stays
			// "false" and Image_On stays hidden.
			PlayerPrefs.SetString("WVInitSDK", "false");
			Tap("CtrDeviceMain btn_settingsType true");
			Assert.Equal("false", PlayerPrefs.GetString("WVSdkUse"));
			Assert.False(Active("Image_On"));
			Tap("CtrDeviceMain btn_ExitSettingPopup");
			// Closing the popup also slides the side menu shut within 12 frames.
			Frames(0.2f);
			Assert.False(Active("SideNavigationMenu"));
		}

		[Fact]
		public void D3_SideHandlers_WritePrefsAndLiveMenu()
		{
			Start360();
			Tap("CtrDeviceMain btn_Selected2DLiveTV");
			Assert.Equal("LiveTV", PlayerPrefs.GetString("SelectedCategory"));
			Assert.Equal("샘플TV LIVE", TextOf("Button_Live/Text"));
			// The ZenvariaTV handler only relabels the live button.
			Tap("CtrDeviceMain btn_SelectedZenvariaTV");
			Assert.Equal("ZENVARIA TV", TextOf("Button_Live/Text"));
			Tap("Item01 btn_SelectedContents");
			Frames(1 / 60f);
			// Picking 2D Photo while a detail is open closes the live menu and the detail and
			// returns to the list.
			Tap("CtrDeviceMain btn_Selected2DPhoto");
			Frames(1 / 60f);
			Assert.Equal("2DPhoto", PlayerPrefs.GetString("SelectedCategory"));
			Assert.False(Active("LiveTVMenu") || Active("RootDetailView"));
			Assert.True(Active("RootContentsList"));
			Tap("CtrDeviceMain btn_Selected2DVideo");
			Assert.Equal("2DVideo", PlayerPrefs.GetString("SelectedCategory"));
			// The live category list arrives asynchronously, so the test polls until its first row
			// is present.
			Tap("CtrYoutubeAPIMananger MenuV3Call LiveTV");
			Until(() => Label("Item01") == "라이브 TV 영상 1");
		}

		[Fact]
		public void D3_MenuItems_ReloadRssAndChannelLists()
		{
			Start360();
			Tap("CtrDeviceMain btn_SideNavigation");
			Tap("Side2D03 btn_SelectedCategory");
			// Side2D03 is an RSS category and sets the RSS flag before the list is refreshed.
			Assert.True(CtrYoutubeAPIMananger.accessIsRssVideoType);
			Tap("CtrDeviceMain btn_Selected2DVideo");
			Tap("CtrYoutubeAPIMananger refresh_YoutubeV3Call");
			Until(() => Label("Item01") == "RSS 영상 1");
			// RSS rows have an empty date label, and their full URL points at the article page.
			Assert.Equal(string.Empty, Label("Item01", "UILabel_Date"));
			Assert.Equal("https://www.news.example/article/2001.html", Get<CtrEachContentsInfo>("Item01").contents_FullURL);
			Tap("CtrYoutubeAPIMananger isExistMenu_in_Server");
			// The existence check reports through the console log, so the test polls the captured
			// log.
			Until(() => Log.Contains("This Menu Existing!"));
			Tap("CtrYoutubeAPIMananger MenuReset video");
			Until(() => TextOf("Menu01/Text") == "연합 뉴스 채널");
			// MenuReset rebuilds the tab labels but leaves the current list rows as they were.
			Assert.Equal("RSS 영상 1", Label("Item01"));
			Tap("Menu02 btn_SelectedCategory");
			Tap("CtrYoutubeAPIMananger refresh_YoutubeV3Call");
			Until(() => Label("Item01") == "스포츠 영상 1");
			// The sports list has seven rows, so Item08 is hidden.
			Assert.False(Obj("Item08").activeSelf);
			// A fixed channel after an RSS category is searched on YouTube.
			Tap("Menu03 btn_SelectedCategory");
			Tap("CtrYoutubeAPIMananger MenuV3Call LiveTV");
			Until(() => Label("Item01") == "라이브 TV 영상 1");
		}

		[Fact]
		public void D4_Tabs_HighlightAndMoveStripAfterDelay()
		{
			Start360();
			// Index 4 lights Menu05, so tab indices count from 0 while object names count from 1.
			Tap("CtrDeviceMain show_CurrentChoicedMenu 4");
			Assert.Equal("Device_menu_on", Sprite("Menu05"));
			Assert.Equal("Device_menu_off", Sprite("Menu01"));
			Assert.True(Obj("SideVR05/Selected").activeSelf);
			// The strip stays at x = 0 when first tapped and moves to -464 only after 9 frames.
			Assert.Equal(0, Obj("MenuScrollRoot").transform.localPosition.x);
			Frames(0.15f);
			Assert.Equal(-464, Obj("MenuScrollRoot").transform.localPosition.x);
			Tap("CtrDeviceMain show_CurrentChoicedMenu 1");
			Frames(0.15f);
			Assert.Equal(0, Obj("MenuScrollRoot").transform.localPosition.x);
			// Negative indices select the side entries with no tab: -2 is ZenvariaTV and -1
			// LiveTV, and each clears the previous selection mark.
			Tap("CtrDeviceMain show_CurrentChoicedMenu -2");
			Assert.True(Obj("SideZenvariaTV/Selected").activeSelf);
			Assert.False(Obj("SideVR02/Selected").activeSelf);
			Tap("CtrDeviceMain show_CurrentChoicedMenu -1");
			Assert.True(Obj("SideLiveTV/Selected").activeSelf);
			Assert.False(Obj("SideZenvariaTV/Selected").activeSelf);
			Tap("CtrYoutubeAPIMananger changeMenuBackgroundColor 6");
			Assert.Equal("Device_menu_on", Sprite("Menu03"));
		}

		[Fact]
		public void D5_ServerPages_BoundedByOneAndPageCount()
		{
			Start360();
			// On page 1, Prev does not start a request.
			Tap("CtrYoutubeAPIMananger btn_PrevPage");
			Assert.False(CtrYoutubeAPIMananger.accessIsRequestOtherPage);
			Tap("CtrYoutubeAPIMananger btn_NextPage");
			Assert.True(CtrYoutubeAPIMananger.accessIsRequestOtherPage);
			// Each page holds ten rows, so page 2 starts at item 11 and page 3 at item 21.
			Until(() => Label("Item01") == "VR 뉴스 소식 11");
			Tap("CtrYoutubeAPIMananger btn_NextPage");
			Until(() => Label("Item01") == "VR 뉴스 소식 21");
			// Page 3 holds only five rows, 25 in all, so Item06 is hidden and a further Next is
			// refused.
			Assert.False(Obj("Item06").activeSelf);
			Tap("CtrYoutubeAPIMananger btn_NextPage");
			Assert.False(CtrYoutubeAPIMananger.accessIsRequestOtherPage);
			Tap("CtrYoutubeAPIMananger btn_PrevPage");
			Until(() => Label("Item01") == "VR 뉴스 소식 11");
		}

		[Fact]
		public void D5_ChannelPages_FollowTokensAndLightIndicator()
		{
			Load("01_DeviceMain", "SelectedCategory", "2DVideo");
			Until(() => Label("Item01") == "뉴스 영상 1");
			Tap("CtrYoutubeAPIMananger btn_NextPage");
			// The page indicator turns on at the tap, before the next page's rows arrive.
			Assert.Equal("360_page_on", Sprite("Page2"));
			Until(() => Label("Item01") == "뉴스 영상 11");
			// The channel's second page has three rows, which makes 13 in all; a further Next is
			// refused and the indicator stays on Page2.
			Assert.False(Obj("Item04").activeSelf);
			Tap("CtrYoutubeAPIMananger btn_NextPage");
			Assert.False(CtrYoutubeAPIMananger.accessIsRequestOtherPage);
			Assert.Equal("360_page_on", Sprite("Page2"));
			Tap("CtrYoutubeAPIMananger btn_PrevPage");
			Assert.Equal("360_page_on", Sprite("Page1"));
			Until(() => Label("Item01") == "뉴스 영상 1");
			Tap("CtrYoutubeAPIMananger btn_PrevPage");
			Assert.False(CtrYoutubeAPIMananger.accessIsRequestOtherPage);
		}

		[Fact]
		public void D6_ScrollHeldAtEnd_AppendsNextPageRows()
		{
			Start360();
			Tap("drag Scroll Bar 1");
			Frames(10 / 60f);
			// Ten frames held at the end are not yet enough to show the busy indicator; it appears
			// only later.
			Assert.False(Active("BusyIndicator"));
			Until(() => Active("BusyIndicator"));
			// Dragging back to the middle hides the indicator by the next frame, while the append
			// it started still goes on.
			Tap("drag Scroll Bar 0.5");
			Frames(1 / 60f);
			Assert.False(Active("BusyIndicator"));
			Transform root = Obj("ScrollRoot").transform;
			Until(() => root.childCount == 20 && ThumbLoaded("ScrollRoot/Item(Clone)"));
			// Appended rows continue the list 708 units apart: row 11 sits at -7112 and row 12 at
			// -7820.
			Assert.Equal(-7112, root.GetChild(10).localPosition.y);
			Assert.Equal(-7820, root.GetChild(11).localPosition.y);
			Assert.Equal("VR 뉴스 소식 11", root.GetChild(10).Find("UILabel").GetComponent<UILabel>().text);
			Assert.True(root.GetChild(11).Find("Texture_Photo").gameObject.activeSelf);
			// Thumbnails of appended rows also load, down to the 20th row.
			Until(() => root.GetChild(19).Find("Texture").GetComponent<UITexture>().mainTexture.width == 320);
			// The last page ends the appends, and the page count stays where the list is.
			Tap("drag Scroll Bar 1");
			// The third page adds its five rows, making 25, after which no further append starts.
			Until(() => root.childCount == 25);
			Frames(1f);
			// Prev after the appends goes to page 2, so the page count stays at page 3, the last
			// one appended.
			Tap("CtrYoutubeAPIMananger btn_PrevPage");
			Until(() => Label("Item01") == "VR 뉴스 소식 11");
		}

		[Fact]
		public void D6_ChannelScrollHeldAtEnd_AppendsEachPageOnce()
		{
			Load("01_DeviceMain", "SelectedCategory", "2DVideo");
			Until(() => Label("Item01") == "뉴스 영상 1");
			Transform root = Obj("ScrollRoot").transform;
			Tap("drag Scroll Bar 1");
			Frames(1f);
			Until(() => root.childCount >= 13);
			// The sleep and 12 more frames give any duplicate request time to land; the count must
			// stay at 13, one append of the three-row page.
			System.Threading.Thread.Sleep(300);
			Frames(0.2f);
			Assert.Equal(13, root.childCount);
		}

		[Fact]
		public void D7_Detail_ShowsItemCountsViewAndStoresShare()
		{
			Start360();
			// The view count is read before the tap so that only the increment caused by opening
			// the detail is checked.
			int views = ServerFixture.Current.Views("101");
			Tap("Item01 btn_SelectedContents");
			Frames(1 / 60f);
			Assert.False(Active("RootContentsList"));
			Assert.Equal("VR 뉴스 소식 1", TextOf("RootDetailView/DetailViewListRect/Title"));
			Assert.Equal("게재일자 : 2026-11-28 09:00:00", TextOf("DetailViewListRect/Date"));
			// The detail image shows the loading placeholder until its download finishes, then the
			// 320-wide texture.
			Assert.Equal("image-loadingEmpty", Get<Image>("DetailImage").sprite.name);
			Assert.Equal("DeviceMain_ContentType_Icon_VR", Sprite("Image_TypeIcon"));
			Until(() => Get<Image>("DetailImage").sprite.texture.width == 320);
			// The view-count call is logged with the row's seq, 101, in the query string.
			Assert.Contains("Call ViewSeqURL : https://vr.contentserver.example/upload/api/addCnt.php?seq=101", Log);
			Until(() => ServerFixture.Current.Views("101") == views + 1);
			// Opening a detail stores its share URL and title in PlayerPrefs.
			Assert.Equal("https://www.youtube.com/watch?v=vid001", PlayerPrefs.GetString("ShareURL"));
			Assert.Equal("VR 뉴스 소식 1", PlayerPrefs.GetString("ShareTitle"));
		}

		[Fact]
		public void D7_Detail_PhotoTitleIgnoredTapAndChannelThumbnailRetry()
		{
			Start360();
			Tap("Item03 btn_SelectedContents");
			Frames(1 / 60f);
			// A photo row's detail title carries a photo prefix, and the flag reads "2" for a
			// photo.
			Assert.Equal("[포토]VR 뉴스 소식 3", TextOf("Title"));
			Assert.Equal("DeviceMain_ContentType_Icon_Photo", Sprite("Image_TypeIcon"));
			Assert.Equal("2", CtrDeviceMain.accessIsVideoOrPhoto);
			Assert.EndsWith("/upload/photo/103.png", CtrVRMain.accessCalledPhotoLink);
			Tap("key Escape");
			Frames(1 / 60f);
			// With the side menu open, a row tap does not open a detail.
			Tap("CtrDeviceMain btn_SideNavigation");
			Tap("Item02 btn_SelectedContents");
			Frames(1 / 60f);
			Assert.False(Active("RootDetailView"));
			// A channel row keeps the maxres address, which the server lacks: the detail retries mqdefault.
			Tap("CtrDeviceMain btn_Selected2DVideo");
			Tap("CtrYoutubeAPIMananger MenuV3Call video");
			// The test also waits for the side menu to close, since a tap is ignored while it is
			// open.
			Until(() => Label("Item01") == "뉴스 영상 1" && !Active("SideNavigationMenu"));
			Tap("Item01 btn_SelectedContents");
			Frames(1 / 60f);
			Assert.Equal("DeviceMain_ContentType_Icon_2DVideo", Sprite("Image_TypeIcon"));
			Until(() => Get<Image>("DetailImage").sprite.texture.width == 320);
		}

		[Fact]
		public void D7_DetailArrivingWithCategoryChange_IsDropped()
		{
			Start360();
			Tap("Item01 btn_SelectedContents");
			Frames(1 / 60f);
			// The category changes first and the click flag is raised afterwards, so the next
			// frame sees a detail that belongs to an earlier category; it is dropped and the flag
			// is cleared.
			Tap("CtrDeviceMain btn_Selected360Contents");
			CtrDeviceMain.accessIsClickedDetail = true;
			Frames(1 / 60f);
			Assert.False(Active("RootDetailView"));
			Assert.True(Active("RootContentsList"));
			Assert.False(CtrDeviceMain.accessIsClickedDetail);
		}

		[Fact]
		public void D8_Back_ClosesSideMenuThenDetailThenQuits()
		{
			Start360();
			Tap("Item01 btn_SelectedContents");
			Frames(1 / 60f);
			Tap("CtrDeviceMain btn_SideNavigation");
			// Each Escape closes only the topmost layer: first the side menu (after its 12-frame
			// tween), then the detail, and only then does it request quit.
			Tap("key Escape");
			Frames(0.2f);
			Assert.False(Active("SideNavigationMenu"));
			Assert.True(Active("RootDetailView"));
			Tap("key Escape");
			Frames(1 / 60f);
			Assert.False(Active("RootDetailView"));
			Assert.True(Active("RootContentsList"));
			Tap("key Escape");
			Frames(1 / 60f);
			Assert.True(Stubs.Engine.QuitRequested);
		}

		[Fact]
		public void D8_IPhone_ReturnButtonSwapsWithTitle()
		{
			Application.platform = RuntimePlatform.IPhonePlayer;
			Start360();
			Tap("Item01 btn_SelectedContents");
			Frames(1 / 60f);
			// On iPhone, an open detail shows the return button instead of the side-navigation
			// title.
			Assert.True(Active("Button_IOSReturn"));
			Assert.False(Active("Button_SideNaviTitle"));
			Tap("key Escape");
			// Escape does not close the detail on iPhone; only the return button does, and on the
			// list it requests quit.
			Frames(1 / 60f);
			Assert.True(Active("RootDetailView"));
			Tap("CtrDeviceMain btn_ReturnForIOS");
			Assert.False(Active("RootDetailView"));
			Assert.True(Active("Button_SideNaviTitle"));
			Tap("CtrDeviceMain btn_ReturnForIOS");
			Assert.True(Stubs.Engine.QuitRequested);
		}

		[Fact]
		public void D9_Streaming_FadesTurnsLandscapeAndLoadsScene()
		{
			Start360();
			Tap("Item01 btn_SelectedContents");
			Frames(1 / 60f);
			Tap("CtrDeviceMain btn_Streaming");
			// The fade group shows at once; after 63 frames the screen is landscape left, and
			// after 60 more the bridge scene is loaded.
			Assert.True(Active("GroupFading"));
			Frames(1.05f);
			Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
			Frames(1f);
			Assert.Equal("02_Bridge_Streaming", Stubs.Engine.SceneName);

			Start360();
			// With landscapeLeft false, a photo turns the screen landscape right and loads the
			// photo space directly. The flag is restored only after the frames, since it is read
			// while they run.
			MotionSdkLib.landscapeLeft = false;
			Tap("Item03 btn_SelectedContents");
			Frames(1 / 60f);
			Tap("CtrDeviceMain btn_Streaming");
			Frames(2.1f);
			MotionSdkLib.landscapeLeft = true;
			Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
			Assert.Equal("03_Space_360Photo", Stubs.Engine.SceneName);
		}

		[Fact]
		public void D10_LinkHandlers_OpenTheirPages()
		{
			Load("01_DeviceMain");
			string[] handlers = { "btn_VrAbout", "btn_VrFaq", "btn_VrNotice", "btn_Copyright", "btn_SubmitArticle", "btn_ZenvariaMark", "btn_AboutYonhapnews" };
			foreach (string handler in handlers) { Tap("CtrDeviceMain " + handler); }
			// Each of the seven handlers writes exactly one OpenURL line.
			Assert.Equal(7, Log.Split('\n').Count(l => l.StartsWith("OpenURL http")));
			Assert.Contains("OpenURL https://vr.news.example/#av_section_3", Log);
		}

		[Fact]
		public void D11_Helpers_SetCategoryLoadingImagesAndImageUi()
		{
			Start360();
			Tap("CtrDeviceMain btn_Selected2DLiveTV");
			// With true, the handler resets the category to 360Contents and hides the live menu.
			Tap("CtrDeviceMain btn_EventTriggerSetCateogry true");
			Assert.Equal("360Contents", PlayerPrefs.GetString("SelectedCategory"));
			Assert.False(Active("LiveTVMenu"));
			Tap("CtrDeviceMain init_firstLoadingImage");
			Assert.Equal("image-loadingEmpty", Get<UITexture>("Item07/Texture").mainTexture.name);
			Tap("CtrDeviceMain DownloadStreamingImgAndSetToImageUI https://vr.contentserver.example/upload/photo/103.png");
			// The image is set on the controller's own Image, which may not exist yet, hence the
			// null-conditionals; this photo comes to 2048 pixels wide.
			Until(() => Get<Image>("CtrDeviceMain")?.sprite?.texture.width == 2048);
			Assert.True(Get<Image>("CtrDeviceMain").preserveAspect);
			Tap("CtrDeviceMain Scene_NextScene 01_VRMain");
			Frames(1 / 60f);
			Assert.Equal("01_VRMain", Stubs.Engine.SceneName);
		}
	}
}
