// The scenes as the scene files would hold them: every object, named child and inspector field
// that the scripts use, built in code, with the controllers on their own objects.
using System.Linq;
using GoogleVR.Demos;
using Stubs;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Each builder only creates objects and sets fields. Engine runs it with Awake held back, then
	/// awakes every active tree once the whole scene exists, so references set here are in place
	/// before any Awake.
	/// </summary>
	public static class Scenes
	{
		public static void Register()
		{
			Engine.RegisterScene("01_DeviceMain", DeviceMain);
			Engine.RegisterScene("01_VRMain", VRMain);
			Engine.RegisterScene("03_Space_360Video", () => VideoSpace(true));
			Engine.RegisterScene("03_Space_2DVideo", () => VideoSpace(false));
			// The 360 photo space is just the dimension manager rig, and its returned canvas is
			// discarded.
			Engine.RegisterScene("03_Space_360Photo", () => DimensionManager());
			// The row is first built among the scene's objects. RegisterPrefab then takes it and
			// its children out and marks them as prefab objects, so they never awake and later
			// scene loads don't destroy them.
			Engine.RegisterPrefab("ContentsListItem/Item", Row("Item", null));
		}

		private static GameObject Obj(string name, GameObject parent = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent?.transform;
			// Activity is set after parenting, so a false here hides the object itself, as for
			// popups and selection marks that start hidden.
			go.SetActive(active);
			return go;
		}

		private static GameObject Label(string name, GameObject parent, string text = "")
		{
			GameObject go = Obj(name, parent);
			go.AddComponent<Text>().text = text;
			return go;
		}

		private static GameObject[] Many(int count, System.Func<int, GameObject> make)
		{
			// make receives 0 to count-1, so names built from i + 1 start at 1; for example,
			// Many(3, ...) gives VRPage1 to VRPage3.
			return Enumerable.Range(0, count).Select(make).ToArray();
		}

		/// <summary>A list row as the 2D list and the ContentsListItem/Item prefab hold it.</summary>
		private static GameObject Row(string name, GameObject parent)
		{
			// DeviceMain picks each row's Texture child by this name. Texture_Video starts shown
			// and Texture_Photo hidden.
			GameObject row = Obj(name, parent);
			row.AddComponent<CtrEachContentsInfo>();
			row.AddComponent<CtrDynamicBtnManager>();
			Obj("Texture", row).AddComponent<UITexture>();
			foreach (string label in new[] { "UILabel", "UILabel_Desc", "UILabel_Date" }) { Obj(label, row).AddComponent<UILabel>(); }
			Obj("Texture_Video", row);
			Obj("Texture_Photo", row, false);
			return row;
		}

		/// <summary>A menu entry: its info, its button and its Text child.</summary>
		private static GameObject MenuItem(string name, GameObject parent)
		{
			GameObject item = Obj(name, parent);
			item.AddComponent<Image>();
			item.AddComponent<CtrEachMenuInfo>();
			item.AddComponent<CtrDynamicBtnManager>();
			Label("Text", item);
			return item;
		}

		private static GameObject Mark(GameObject item)
		{
			// The mark is a hidden child named Selected, and the side-menu selection arrays hold
			// these marks rather than the items.
			return Obj("Selected", item, false);
		}

		/// <summary>The camera point with its touch rotation, and the head under it.</summary>
		private static GameObject CameraRig()
		{
			// VRMain and DimensionManager both look the head up again by the name GvrHead, so the
			// child name and those lookups must agree.
			GameObject cameraPoint = Obj("CameraViewPoint");
			cameraPoint.AddComponent<RotateWithTouchController>();
			Obj("GvrHead", cameraPoint).AddComponent<GvrHead>();
			return cameraPoint;
		}

		private static void DeviceMain()
		{
			GameObject camera = Obj("Main Camera");
			camera.AddComponent<Camera>();
			GameObject canvas = Obj("Canvas");
			// The canvas is 720 by 1280, and it is the object CtrDeviceMain receives as
			// widthCheckObj.
			canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(720, 1280);

			GameObject menuRoot = Obj("MenuScrollRoot", Obj("MenuBar", canvas));
			// Eight tabs, Menu01 to Menu08, serve both as CtrDeviceMain's main_MenuList_All and as
			// the API manager's obj_MenuList.
			GameObject[] tabs = Many(8, i => MenuItem("Menu" + (i + 1).ToString("00"), menuRoot));

			GameObject listRoot = Obj("RootContentsList", canvas);
			GameObject scrollView = Obj("NGUIScrollView", listRoot);
			scrollView.AddComponent<UIScrollView>();
			GameObject scrollRoot = Obj("ScrollRoot", scrollView);
			GameObject[] rows = Many(10, i => Row("Item" + (i + 1).ToString("00"), scrollRoot));
			// Rows stack 708 apart from y -32: Item01 at -32, Item02 at -740, and Item10 at -32 -
			// 708 × 9 = -6404.
			for (int i = 0; i < rows.Length; i++) { rows[i].transform.localPosition = new Vector3(0, -32 - 708 * i, 0); }
			GameObject scrollBar = Obj("Scroll Bar", listRoot);
			scrollBar.AddComponent<UIScrollBar>();
			GameObject busy = Obj("BusyIndicator", listRoot, false);
			GameObject pageGroup = Obj("PageIndicator", canvas);
			GameObject[] pages = Many(3, i => Obj("Page" + (i + 1), pageGroup));
			foreach (GameObject p in pages) { p.AddComponent<Image>(); }

			// The detail view starts hidden, and its list rect sits 120 below its parent.
			GameObject detail = Obj("RootDetailView", canvas, false);
			GameObject detailRect = Obj("DetailViewListRect", detail);
			detailRect.transform.localPosition = new Vector3(0, -120, 0);
			GameObject detailImage = Obj("DetailImage", detailRect);
			detailImage.AddComponent<Image>();
			Obj("Image_TypeIcon", detailImage).AddComponent<Image>();
			Obj("Button_Streaming", detailRect);

			GameObject live = Obj("LiveTVMenu", canvas, false);
			Label("Text", Obj("Button_Live", live));

			GameObject sideGroup = Obj("SideMenuGroup", canvas);
			GameObject sideBackground = Obj("Image_SideBackground", sideGroup, false);
			sideBackground.AddComponent<Image>();
			GameObject sideMenu = Obj("SideNavigationMenu", sideGroup);
			GameObject sideRoot = Obj("SideScrollRoot", sideMenu);
			// Array order matters: titles[2] is the live TV menu item and titles[3] the Zenvaria
			// item, whose marks are built below.
			GameObject[] titles = { Label("Title_360", sideRoot, "360 VR"), Label("Title_2D", sideRoot, "2D 영상"), MenuItem("SideLiveTV", sideRoot),
				MenuItem("SideZenvariaTV", sideRoot), Label("Title_Info", sideRoot, "정보"), Label("Title_Settings", sideRoot, "설정") };
			GameObject[] sideVR = Many(8, i => MenuItem("SideVR" + (i + 1).ToString("00"), sideRoot));
			GameObject[] side2D = Many(8, i => MenuItem("Side2D" + (i + 1).ToString("00"), sideRoot));

			GameObject settings = Obj("SettingsPopup", canvas, false);
			// Image_On starts shown and Image_Off hidden, in that order in obj_SettingStatusImges.
			GameObject[] status = { Obj("Image_On", settings), Obj("Image_Off", settings, false) };

			GameObject mainObject = Obj("CtrDeviceMain");
			mainObject.AddComponent<Image>();
			CtrDeviceMain main = mainObject.AddComponent<CtrDeviceMain>();
			main.mCamera = camera.GetComponent<Camera>();
			main.obj_SideNavigationMenu = sideMenu;
			main.obj_BackgroundforSideMenu = sideBackground;
			main.obj_NGUIMainScrollView = scrollView;
			main.obj_RootContentsList = listRoot;
			// The contents list holds each row's Texture child, not the row itself, and the API
			// manager gets the same array.
			main.obj_ContentsList = rows.Select(r => r.transform.Find("Texture").gameObject).ToArray();
			main.obj_RootDetailView = detail;
			main.obj_RootDetailTitle = Label("Title", detailRect);
			main.obj_RootDetailDate = Label("Date", detailRect);
			main.obj_RootDetailDescription = Label("Description", detailRect);
			main.obj_detailContentsImage = detailImage;
			main.obj_DetailViewListRect = detailRect;
			main.obj_MainViewListRect = scrollView;
			main.obj_LiveTVMenu = live;
			main.obj_GroupFading = Obj("GroupFading", canvas, false);
			main.obj_SideNaviTitleBtn = Obj("Button_SideNaviTitle", canvas);
			main.obj_IOSReturnButton = Obj("Button_IOSReturn", canvas, false);
			main.main_MenuScrollViewRoot = menuRoot;
			main.side_ScrollViewRoot = sideRoot;
			main.main_MenuList_All = tabs;
			// There is one mark per VR side item. The 2D marks put the live TV item's mark first
			// and then one per Side2D item, nine in all, while Zenvaria gets a single mark.
			main.side_MenuSelected_360 = sideVR.Select(Mark).ToArray();
			main.side_MenuSelected_2D = new[] { titles[2] }.Concat(side2D).Select(Mark).ToArray();
			main.side_MenuSelected_Zenvaria = Mark(titles[3]);
			main.widthCheckObj = canvas;
			main.obj_Settings = settings;
			main.obj_DeviceChecker = Obj("DeviceCheckerPopup", canvas, false);
			main.obj_SettingStatusImges = status;

			CtrYoutubeAPIMananger api = Obj("CtrYoutubeAPIMananger").AddComponent<CtrYoutubeAPIMananger>();
			api.isVRMode = false;
			// Ten results a request match the ten rows built above.
			api.maxresults = 10;
			api.obj_ContentsList = main.obj_ContentsList;
			api.obj_detailContentsImage = detailImage;
			api.obj_MenuList = tabs;
			api.sideNavigation_MenuList_ContentRoot = sideRoot;
			api.obj_SideNavigation_VRMenuList = sideVR;
			api.obj_SideNavigation_TwoDMenuList = side2D;
			api.obj_SideNavigation_StaticMenuTitleList = titles;
			// The 2D scene has no per-slot type images, so both arrays are empty; VRMain fills
			// them from its slots.
			api.obj_imageVideos = new GameObject[0];
			api.obj_imagePhotos = new GameObject[0];
			api.obj_PageList = pages;
			api.obj_BusyIndicator_forList = busy;
			api.obj_DetailView = detail;
			api.m_ScrollRoot = scrollRoot;
			api.m_ScrollBar = scrollBar;
			api.menuScrollView_ContentRoot = menuRoot;
		}

		private static void VRMain()
		{
			GameObject cameraPoint = CameraRig();
			GameObject head = cameraPoint.transform.Find("GvrHead").gameObject;
			GameObject reticle = Obj("Reticle", head);
			GameObject background = Obj("Background");
			GameObject group = Obj("CanvasGroup");
			GameObject menuCanvas = Obj("CanvasMenu", group);
			// VR has three menus and three page markers, and six content slots below.
			GameObject[] menus = Many(3, i => MenuItem("VRMenu" + (i + 1), menuCanvas));
			GameObject[] pages = Many(3, i => Obj("VRPage" + (i + 1), menuCanvas));
			foreach (GameObject p in pages) { p.AddComponent<Image>(); }
			GameObject list = Obj("RootContentsList", group);
			// Each slot carries its own Text, a shown Image_Video and a hidden Image_Photo, which
			// the API manager's image arrays pick out by name.
			GameObject[] slots = Many(6, i =>
			{
				GameObject slot = Obj("Content" + (i + 1).ToString("00"), list);
				slot.AddComponent<Image>();
				slot.AddComponent<CtrEachContentsInfo>();
				slot.AddComponent<CtrDynamicBtnManager>();
				Label("Text", slot);
				Obj("Image_Video", slot);
				Obj("Image_Photo", slot, false);
				return slot;
			});
			GameObject liveCanvas = Obj("CanvasLiveAndWidevantage", group);
			GameObject livePanel = Obj("LiveTVPanel", group, false);
			Label("Text", livePanel);
			GameObject calib = Obj("CalibPopup", group, false);

			CtrVRMain main = Obj("CtrVRMain").AddComponent<CtrVRMain>();
			main.obj_CameraViewPoint = cameraPoint;
			main.mBackground = background;
			main.obj_CanvasGroup = group;
			main.obj_busyIndicator = Obj("BusyIndicator", group, false);
			main.obj_Canvas2DVideo = Obj("Canvas2DVideo", group);
			main.obj_CanvasLiveAndWidevantage = liveCanvas;
			main.obj_RootContentsList = list;
			main.obj_ContentsList = slots;
			main.obj_mReticle = reticle;
			main.mGvrHead = head.GetComponent<GvrHead>();
			main.obj_BtnWidevantage = Obj("Button_Widevantage", liveCanvas);
			main.obj_CalibPopup = calib;
			main.obj_ConnectText = Label("ConnectText", calib);
			main.obj_ResetCalib = Obj("Button_ResetCalib", group, false);

			CtrYoutubeAPIMananger api = Obj("CtrYoutubeAPIMananger").AddComponent<CtrYoutubeAPIMananger>();
			api.isVRMode = true;
			// maxresults follows the slot count, six, so one request fills every slot.
			api.maxresults = slots.Length;
			api.obj_ContentsList = slots;
			api.obj_MenuList = menus;
			api.obj_imageVideos = slots.Select(s => s.transform.Find("Image_Video").gameObject).ToArray();
			api.obj_imagePhotos = slots.Select(s => s.transform.Find("Image_Photo").gameObject).ToArray();
			api.obj_PageList = pages;
			api.obj_LiveTV_for_VRSpace = livePanel;
		}

		/// <summary>The camera, settings canvas and sphere that CtrVRDimensionManager drives.</summary>
		private static GameObject DimensionManager()
		{
			// The settings canvas is returned so VideoSpace can hang its player controls on it.
			GameObject cameraPoint = CameraRig();
			GameObject head = cameraPoint.transform.Find("GvrHead").gameObject;
			GameObject settings = Obj("CanvasSettings");
			settings.AddComponent<Canvas>();
			// The canvas sits 1 up and 3 ahead at a scale of 0.01, so 100 canvas units span one
			// world unit.
			settings.transform.localPosition = new Vector3(0, 1, 3);
			settings.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			GameObject sphere = Obj("SphereBackground360");
			Obj("Group_Settings", sphere).AddComponent<MeshRenderer>().material.color = new Color(0.5f, 0.8f, 1);

			CtrVRDimensionManager manager = Obj("CtrVRDimensionManager").AddComponent<CtrVRDimensionManager>();
			manager.obj_CameraViewPoint = cameraPoint;
			manager.obj_Settings = settings;
			manager.obj_InitViewPoint = Obj("InitViewPoint");
			manager.obj_mReticle = Obj("Reticle", head);
			manager.mGvrHead = head.GetComponent<GvrHead>();
			manager.SphereBackground360 = sphere;
			manager.obj_BtnWidevantage = Obj("Button_Widevantage", settings);
			return settings;
		}

		private static void VideoSpace(bool is360)
		{
			// The 360 space gets the full dimension manager rig; the 2D space gets a bare
			// CanvasSettings plus a CtrTwoDimensionManager.
			GameObject settings = is360 ? DimensionManager() : Obj("CanvasSettings");
			if (!is360) { Obj("CtrTwoDimensionManager").AddComponent<CtrTwoDimensionManager>(); }
			// Both video objects always exist, each with a MediaPlayerCtrl, and only the one for
			// this mode is active.
			GameObject video360 = Obj("Video360", null, is360);
			GameObject video2D = Obj("Video2D", null, !is360);
			video360.AddComponent<MediaPlayerCtrl>();
			video2D.AddComponent<MediaPlayerCtrl>();
			(is360 ? video360 : video2D).AddComponent<CtrVideoLinkSender>();

			GameObject slider = Obj("VolumeSlider", settings);
			// The volume slider starts full.
			slider.AddComponent<Slider>().value = 1;
			CtrVideoManager manager = Obj("CtrVideoManager").AddComponent<CtrVideoManager>();
			// The order is 360 then 2D: scrMedia is the 360 player and scrMedia_forDevice the 2D
			// one.
			manager.video = new[] { video360, video2D };
			manager.scrMedia = video360.GetComponent<MediaPlayerCtrl>();
			manager.scrMedia_forDevice = video2D.GetComponent<MediaPlayerCtrl>();
			// The duration label starts as "0 : 0".
			manager.text_EntireTime = Label("Text_EntireTime", settings, "0 : 0");
			manager.mainScrollbar = slider.GetComponent<Slider>();
			manager.obj_BusyIndicator = Obj("BusyIndicator", settings, false);
			// The play icon starts hidden and the pause icon shown, stored in the order play, then
			// pause.
			manager.obj_PlayPause = new[] { Obj("Icon_Play", settings, false), Obj("Icon_Pause", settings) };
			Obj("ShareManager").AddComponent<ShareManager>();
			// The 2D space ends here, and only the 360 space gets a VideoPlayer.
			if (!is360) { return; }

			// The player's three displays are children of its object, and the EMT display's
			// MediaPlayerCtrl is set not to play on its own.
			VideoPlayer player = Obj("VideoPlayer").AddComponent<VideoPlayer>();
			GameObject ovr = Obj("OVRVideoDisplay", player.gameObject);
			player.ovrMoviePlayer = ovr.AddComponent<OVRMoviePlayer>();
			player.ovrVideoDisplay = ovr;
			player.webGLDisplay = Obj("WebGLDisplay", player.gameObject);
			player.webGLDisplay.AddComponent<MeshRenderer>();
			player.EMTVideoDisplay = Obj("EMTVideoDisplay", player.gameObject);
			player.mediaPlayer = player.EMTVideoDisplay.AddComponent<MediaPlayerCtrl>();
			player.mediaPlayer.m_bAutoPlay = false;
		}
	}
}
