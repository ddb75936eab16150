/*
 * Runs a content browser: it fetches category menus from the content server and fills a fixed set
 * of list rows, or VR tiles, with server items or YouTube Data API search results for the selected
 * category. As the user scrolls to the end it appends more rows below the fixed ones. Start reads
 * the saved category from PlayerPrefs and starts a category request; that coroutine stores the
 * first menu's id in current_MenuLink along with the RSS flag, then calls refresh_YoutubeV3Call to
 * load the first page. Server content pages by the number in contentsPage_360, up to
 * contentsMaxPage_360, and channel searches page by YouTube page tokens; btn_NextPage,
 * btn_PrevPage and the scroll-driven btn_AddItem all read and advance this state. Every WWW
 * request runs inside a coroutine, and thumbnails go through BestHTTP into placeholder textures
 * that ImageDownloaded fills in place once the bytes arrive.
 */
using UnityEngine;
using System.Collections;
using BestHTTP;
using System;
using SimpleJSON;
using System.Text;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Holds the scene's UI references, set in the inspector, together with the menu and paging state.
/// The selected menu id, the RSS flag, the paging flag and both server base strings are static, so
/// any other instance shares them and reads them through the static accessors below.
/// </summary>
public class CtrYoutubeAPIMananger : MonoBehaviour
{
    /// <summary>
    /// Base for the server's PHP endpoints (getCategories, getNews, getRssArticles). Query values
    /// such as current_MenuLink are joined onto it by plain string concatenation.
    /// </summary>
    private static string ServerRequestBasicURL = "https://vr.contentserver.example/upload/api/";
    /// <summary>
    /// Prefix joined to the relative img field of server items to give contents_ImageURL360 and the
    /// image URL that photo items pass to ContentsInfoManager.
    /// </summary>
    private static string ServerBasicURL = "https://vr.contentserver.example/upload/";
    
	/// <summary>
	/// Page size sent to the server and to YouTube on a full refresh. In VR mode it is also the
	/// number of obj_ContentsList tiles that get shown or hidden, so that array needs at least this
	/// many entries.
	/// </summary>
	public int maxresults;
	/// <summary>
	/// Key placed in every YouTube search URL built in this class.
	/// </summary>
	private string YourAPIKey = "YOUR_API_KEY";
	/// <summary>
	/// Each search result's videoId is appended to this to form contents_FullURL.
	/// </summary>
	private string YoutubeVideoBasicURL = "https://www.youtube.com/watch?v=";
	/// <summary>
	/// Item count of the last parsed response, compared to zero only to log an empty result.
	/// </summary>
	private int getDataCounter;
    /// <summary>
    /// Starts true and is ANDed with IsFromCache of each successful download in ImageDownloaded, so
    /// it stays true only while every finished thumbnail came from the BestHTTP cache.
    /// </summary>
    private bool allDownloadedFromLocalCache = true;

    /// <summary>
    /// Image holders of the fixed rows. In non-VR mode each element's parent is the row itself,
    /// which carries the labels and CtrEachContentsInfo, and the first ten are handled as the fixed
    /// rows.
    /// </summary>
    public GameObject[] obj_ContentsList;
	public GameObject obj_detailContentsImage;
	/// <summary>
	/// Filled from getCategories results. changeMenuBackgroundColor always addresses indexes 0 to
	/// 2, so at least three buttons are expected.
	/// </summary>
	public GameObject[] obj_MenuList;//미리 생성시킬 MenuList

    public GameObject sideNavigation_MenuList_ContentRoot;
    /// <summary>
    /// Side-navigation entries for 360 categories and for 2D video categories. Entries past the
    /// server's category count are hidden.
    /// </summary>
    public GameObject[] obj_SideNavigation_VRMenuList;
    public GameObject[] obj_SideNavigation_TwoDMenuList;
    /// <summary>
    /// Section titles of the side navigation: index 0 heads the 360 list, 1 and 2 come just before
    /// the 2D list, and any from index 3 on are laid out after the 2D list.
    /// </summary>
    public GameObject[] obj_SideNavigation_StaticMenuTitleList;
    private int obj_sideScroll_FullHeight = 0;
    /// <summary>
    /// Running y offset of the side-navigation layout. The 360 pass sets it and the 2D pass
    /// continues from it, so the 2D pass has to run after the 360 pass.
    /// </summary>
    private int obj_sideObj_CurrentHeight = 0;
    /// <summary>
    /// Vertical step between side-navigation rows. It is negative because rows go downward.
    /// </summary>
    private const int addHeight_SideMenuItem = -30;

    public GameObject[] obj_imageVideos;
	public GameObject[] obj_imagePhotos;
	public GameObject[] obj_PageList;

	public GameObject obj_BusyIndicator_forList;
	public GameObject obj_DetailView;
	
	public GameObject obj_LiveTV_for_VRSpace;

	private enum ContentsMode
	{
		Category_VR = 1,
		Category_VIDEO = 2,
		Category_PHOTO = 3
	}

	public string default_ContentsLink;
	/// <summary>
	/// Id of the selected menu: a YouTube channel id for plain 2D video menus, or the server seq
	/// for 360 and RSS menus. Depending on the mode it is sent as channelId, cate or seq in the
	/// content URLs.
	/// </summary>
	private static string current_MenuLink;
	/// <summary>
	/// True when the selected 2D menu is an RSS video feed. Such menus page like 360 content,
	/// through getRssArticles and page numbers, instead of through YouTube tokens.
	/// </summary>
	private static bool isRssVideoType = false;
	private bool isContents360 = false;
	/// <summary>
	/// Current page of server content (360 or RSS). For YouTube paging it serves only as the
	/// counter behind the three-slot page indicator.
	/// </summary>
	private int contentsPage_360 = 0;
	/// <summary>
	/// Last page as reported in the server's pagecnt field. It is the upper bound for btn_NextPage
	/// and btn_Add360Item.
	/// </summary>
	private int contentsMaxPage_360 = 0;

	public bool isVRMode = false;

	/// <summary>
	/// YouTube page tokens from the last search response, held as empty strings when the response
	/// had none. An empty next token is read as "no further page".
	/// </summary>
	private string str_PrevPageToken;
	private string str_NextPageToken;
	/// <summary>
	/// Set false when a paging button reaches the first or last page and true when it sends a
	/// request. Other components read it through accessIsRequestOtherPage.
	/// </summary>
	private static bool isRequestOtherPage = false;
    
	public static bool accessIsRequestOtherPage
	{
		get { return isRequestOtherPage; }
	}

	/// <summary>
	/// Other components can set the selected menu and RSS flag through these accessors; the next
	/// refresh_YoutubeV3Call builds its URL from whatever they hold.
	/// </summary>
	public static string accessCurrentMenuLink
	{
		get { return current_MenuLink; }
		
		set { current_MenuLink = value; }
	}
	
	public static bool accessIsRssVideoType{
		get { return isRssVideoType; }
		
		set { isRssVideoType = value; }
	}
	
	public GameObject m_ScrollRoot;
	public GameObject m_ScrollBar;

	/// <summary>
	/// Counts consecutive frames with the scroll bar at its end; see Update.
	/// </summary>
	private int accumulatedZero;
	/// <summary>
	/// True while an append request is in flight. During that time btn_AddItem drops new triggers
	/// until the response arrives.
	/// </summary>
	private bool isAddingListItem = false;
	/// <summary>
	/// Y position of the last list row. Each appended row goes one addPositionX step below it, and
	/// YoutubeV3Call and refresh_YoutubeV3Call reset it to -6404 in the device-main scene.
	/// </summary>
	private int currentPosition = 0;
	/// <summary>
	/// Added to the y coordinate for each appended row, so rows are 708 units apart.
	/// </summary>
	private const int addPositionX = -708;

	public GameObject menuScrollView_ContentRoot;
	private int currentMenuPosition = 0;
	/// <summary>
	/// Width added to the horizontal menu content for each category beyond the third.
	/// </summary>
	private const int addPosition_Menu = 115;

	/// <summary>
	/// 1-based page of the VR menu, three categories per page.
	/// </summary>
	private int current_VRMenuPage = 1;
	/// <summary>
	/// Category type used by the last request from MenuSearchV3OnlyForSelectedCategory.
	/// VRMenuSearchForPage reuses it to fetch the same list again.
	/// </summary>
	private string current_MenuForVR;

	public static string accessServerRequestBasicURL{
		get { return ServerRequestBasicURL; }
	}

	void Awake()
	{
		// Caps BestHTTP at three parallel connections per host for the thumbnail requests. It is
		// set in Awake so it applies before Start sends anything.
		HTTPManager.MaxConnectionPerServer = 3;
	}
	
	// Use this for initialization
	void Start()
	{
		// Paging state starts with no tokens and page 1, before the category request below
		// triggers the first load.
		str_PrevPageToken = string.Empty;
		str_NextPageToken = string.Empty;
		isRequestOtherPage = true;

		isContents360 = false;
		contentsPage_360 = 1;

		current_VRMenuPage = 1;
		current_MenuForVR = string.Empty;
		
		// Matches the saved category by substring. Anything unrecognised falls back to ZenvariaTV.
		if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents"))
		{
			// With no argument the type is empty. MenuSearchV3OnlyForSelectedCategory fills menus
			// as 360 for any type that doesn't contain "video", so this loads the 360 category
			// list.
			MenuV3Call();
		}
		else if (PlayerPrefs.GetString("SelectedCategory").Contains("2DVideo"))
		{
			MenuV3Call("video");
		}
		else if (PlayerPrefs.GetString("SelectedCategory").Contains("LiveTV"))
		{
			MenuV3Call("LiveTV");
		}
		else
		{
			MenuV3Call("ZenvariaTV");
		}
		
		// StartCoroutine runs the category coroutine only up to its first yield, so these values
		// are in place before any response is handled.
		accumulatedZero = 0;
		// Starting y for appended rows: the first lands at -6404 + -708 = -7112 and the next at
		// -7820.
		currentPosition = -6404;
		currentMenuPosition = 60;

		//현재 device_main은 yna영상/기타 이렇게 총 2개의 카테고리만 있기때문에
		//resource_video처럼 페이지 이동이 복잡하지 않으니, 여기서만 메뉴를 셋팅시킨다.
		if (Application.loadedLevelName.Contains("01_DeviceMain"))
		{
			// Only the 360 pass is started here. When it finishes it starts the 2D pass itself,
			// which keeps the layout order the 2D pass depends on.
			StartCoroutine(MenuSearchV3OnlyForSideNavigation("360Contents"));
		}

        obj_sideScroll_FullHeight = 300; //360+2D+infomenu(더 늘어나면 숫자 늘려줘야 함)
        // This reset runs before the side-navigation coroutine resumes from its request, and that
        // coroutine computes positions from this value.
        obj_sideObj_CurrentHeight = 0;
	}

    void Update()
	{
		// Appending on scroll happens only outside VR mode.
		if (!isVRMode)
		{
			// A value of exactly 1 means the scroll bar has reached its end.
			if (m_ScrollBar.GetComponent<UIScrollBar>().value == 1)
			{
				accumulatedZero++;

				if (accumulatedZero > 10)
				{
					// The count restarts after firing, so staying at the end asks again every 11
					// frames. btn_AddItem sends nothing while an append is still pending.
					accumulatedZero = 0;

					// The busy indicator is not shown while the detail view is open.
					if (!obj_DetailView.activeInHierarchy)
					{
						obj_BusyIndicator_forList.SetActive(true);
					}
					
					btn_AddItem();
				}
			}
			else
			{
				// Leaving the end resets the frame count and hides the busy indicator.
				accumulatedZero = 0;
				obj_BusyIndicator_forList.SetActive(false);
			}
		}
    }

    //Second Call
    public void YoutubeV3Call(string searchChannelID)
	{
		// In the device-main scene the scroll list is rewound to the top, and every appended row
		// is removed while the first ten children are kept as the fixed rows.
		if (Application.loadedLevelName.Contains("01_DeviceMain"))
		{
			currentPosition = -6404;
			m_ScrollBar.GetComponent<UIScrollBar>().value = 0f;
			
			if (m_ScrollRoot.transform.childCount > 10)
			{
				// Destroy takes effect at the end of the frame, so childCount doesn't shrink
				// inside this loop and every child from index 10 on is visited.
				for (int i = 10; i < m_ScrollRoot.transform.childCount; i++)
				{
					Destroy(m_ScrollRoot.transform.GetChild(i).gameObject);
				}
			}
		}

        // Clears the item list held by ContentsInfoManager. The coroutine started below refills it
        // through addListItem, one call per result.
        ContentsInfoManager.getInstance.btn_ClearList();

        // For 360 or RSS content the argument is already a complete server URL; otherwise it is a
        // channel id that gets wrapped into a YouTube search. A call with one argument resolves to
        // this overload, not to the one with the optional page token.
        if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents") || isRssVideoType)
        {
            StartCoroutine(VideoSearchV3OnlyForVideos(searchChannelID));
        }
        else
        {
            StartCoroutine(VideoSearchV3OnlyForVideos("https://www.googleapis.com/youtube/v3/search?q=&key=" + YourAPIKey + "&part=snippet,id&order=date&type=video&maxResults=" + maxresults + "&channelId=" + searchChannelID));
        }
	}

	//Second Call - Modified Version
	public void YoutubeV3Call(string searchChannelID, string pageToken = "")
	{
		StartCoroutine(callNextPrevPage(searchChannelID, pageToken));
	}

	public IEnumerator callNextPrevPage(string searchChannelID, string pageToken = "")
	{
		// Waits 0.8 seconds before the request is sent.
		yield return new WaitForSeconds(0.8f);

		// The fixed rows are overwritten by VideoSearchV3OnlyForVideos, and appended rows and the
		// ContentsInfoManager list are left as they are.
		StartCoroutine(VideoSearchV3OnlyForVideos("https://www.googleapis.com/youtube/v3/search?q=&key=" + YourAPIKey + "&part=snippet,id&order=date&type=video&maxResults=" + maxresults + "&channelId=" + searchChannelID + "&pageToken=" + pageToken));
	}

    //Second Call for ScrollList
    public void YoutubeV3CallforScrollList(string searchChannelID, string pageToken = "", int addMaxResults = 5)
	{
		StartCoroutine(VideoSearchV3OnlyForAddListItem("https://www.googleapis.com/youtube/v3/search?q=&key=" + YourAPIKey + "&part=snippet,id&order=date&type=video&maxResults=" + addMaxResults + "&channelId=" + searchChannelID + "&pageToken=" + pageToken));
	}

	/// <summary>
	/// Reloads the first page of the current menu from current_MenuLink and isRssVideoType. The
	/// category coroutines and VRMenuSearchForPage call it once they have chosen a menu.
	/// </summary>
	public void refresh_YoutubeV3Call()
	{
		if (Application.loadedLevelName.Contains("01_DeviceMain"))
		{
			currentPosition = -6404;
			m_ScrollBar.GetComponent<UIScrollBar>().value = 0f;

			if (m_ScrollRoot.transform.childCount > 10)
			{
				for (int i = 10; i < m_ScrollRoot.transform.childCount; i++)
				{
					Destroy(m_ScrollRoot.transform.GetChild(i).gameObject);
				}
			}
		}

		ContentsInfoManager.getInstance.btn_ClearList();

		contentsPage_360 = 1; // Auto Reset to 1

		if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents") || isRssVideoType)
		{
			// Example: a menu seq of 7 with maxresults 10 requests getNews.php?cate=7&count=10.
			string url = ServerRequestBasicURL + "getNews.php?cate=" + current_MenuLink + "&count=" + maxresults;

			if (isRssVideoType)
			{
				// RSS menus go to getRssArticles, keyed by seq, instead of getNews, keyed by cate.
				url = ServerRequestBasicURL + "getRssArticles.php?seq=" + current_MenuLink + "&count=" + maxresults;
			}

			StartCoroutine(VideoSearchV3OnlyForVideos(url));
		}
		else
		{
			StartCoroutine(VideoSearchV3OnlyForVideos("https://www.googleapis.com/youtube/v3/search?q=&key=" + YourAPIKey + "&part=snippet,id&order=date&type=video&maxResults=" + maxresults + "&channelId=" + current_MenuLink));
		}
	}

	/// <summary>
	/// In VR mode the two fixed-channel types show the live TV panel with their label, and every
	/// other type hides it. The category coroutine then loads the menu either way.
	/// </summary>
	public void MenuV3Call(string type = "")
	{
		if (isVRMode)
		{
			if (type.Equals("LiveTV"))
			{
				obj_LiveTV_for_VRSpace.transform.Find("Text").GetComponent<Text>().text = "SAMPLE NEWS TV LIVE";
				obj_LiveTV_for_VRSpace.SetActive(true);
			}
			else if (type.Equals("ZenvariaTV"))
			{
				obj_LiveTV_for_VRSpace.transform.Find("Text").GetComponent<Text>().text = "ZENVARIA TV";
				obj_LiveTV_for_VRSpace.SetActive(true);
			}
			else
			{
				obj_LiveTV_for_VRSpace.SetActive(false);
			}
		}

		StartCoroutine(MenuSearchV3OnlyForSelectedCategory(type));
	}

	/// <summary>
	/// Uses the navigation overload. It rebuilds the menu buttons but reloads content only for the
	/// two fixed-channel types.
	/// </summary>
	public void MenuReset(string type = "")
	{
		StartCoroutine(MenuSearchV3OnlyForSelectedCategory(type, true));
	}

	//1.Youtube Search
	private IEnumerator VideoSearchV3OnlyForVideos(string url)
	{
		// Fills the fixed rows with one full page. The branch below follows the saved category and
		// the RSS flag, not the URL, so a caller must pass a URL that matches that mode.
		WWW call = new WWW(url);
		Debug.Log("Loading...");
		yield return call;
		Debug.Log(call.text);

		if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents") || isRssVideoType)
		{
			JSONNode youtubeReturn = JSON.Parse(call.text);
			// pagecnt must be present and numeric; otherwise int.Parse throws and the coroutine
			// ends before any row is touched.
			contentsMaxPage_360 = int.Parse(youtubeReturn["pagecnt"]);

			youtubeReturn = youtubeReturn["list"];

			if (call.text == string.Empty || call.text == null)
			{
				Debug.Log("ERROR>>>");
			}

			if (isVRMode)
			{
				// VR tiles: the first Count are shown and the rest up to maxresults hidden. For
				// example, 4 results with maxresults 6 shows tiles 0 to 3 and hides 4 and 5.
				if (youtubeReturn.Count < maxresults)
				{
					for (int i = 0; i < youtubeReturn.Count; i++)
					{
						obj_ContentsList[i].SetActive(true);
					}

					for (int i = youtubeReturn.Count; i < maxresults; i++)
					{
						obj_ContentsList[i].SetActive(false);
					}
				}
				else
				{
					for (int i = 0; i < maxresults; i++)
					{
						obj_ContentsList[i].SetActive(true);
					}
				}
			}
			else
			{
				// Non-VR: all ten fixed rows are hidden and the first Count shown again. With ten
				// or more results all ten stay visible.
				if (youtubeReturn.Count < 10)
				{
					for (int i = 0; i < 10; i++)
					{
						obj_ContentsList[i].transform.parent.gameObject.SetActive(false);
					}

					for (int i = 0; i < youtubeReturn.Count; i++)
					{
						obj_ContentsList[i].transform.parent.gameObject.SetActive(true);
					}
				}
				else
				{
					for (int i = 0; i < 10; i++)
					{
						obj_ContentsList[i].transform.parent.gameObject.SetActive(true);
					}
				}
			}

			// Each result index addresses obj_ContentsList and the icon arrays directly, so they
			// must hold at least as many entries as the server returns.
			for (int i = 0; i < youtubeReturn.Count; i++)
			{
				string upload_type = youtubeReturn[i]["upload_type"];
				string strType = youtubeReturn[i]["type"];

				// RSS items are treated as uploaded videos whatever their fields say, and type "2"
				// (photo) forces upload_type "1".
				if (isRssVideoType)
				{
					upload_type = "0";
					strType = "1";
				}

				if (strType.Equals("2"))
				{
					upload_type = "1";
				}

				if (upload_type.Equals("0"))
				{
					DownloadStreamingImageAndLoad(youtubeReturn[i]["thumb"], i);//이미지추가
				}
				else
				{
					DownloadStreamingImageAndLoad(youtubeReturn[i]["thumb"], i);
				}

				if (isVRMode)
				{
					// VR tiles carry CtrEachContentsInfo themselves; the non-VR branch below
					// writes to the row parent instead.
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_Seq = youtubeReturn[i]["seq"];
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_Id = youtubeReturn[i]["url"];
					if (upload_type.Equals("0"))
					{
						obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL = youtubeReturn[i]["thumb"];
					}
					else
					{
						obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL = youtubeReturn[i]["thumb"];
					}

					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_Title = youtubeReturn[i]["title"];
					// &amp; is decoded first, so "&amp;lt;" ends up as "<" rather than "&lt;".
					string replacedString = youtubeReturn[i]["content"];
					replacedString = replacedString.Replace("&amp;", "&");
					replacedString = replacedString.Replace("&lt;", "<");
					replacedString = replacedString.Replace("&gt;", ">");
					replacedString = replacedString.Replace("&quot;", "\"");
					// <br/> is replaced only after the entities are decoded, so an encoded
					// &lt;br/&gt; also ends up as a newline.
					replacedString = replacedString.Replace("<br/>", "\n");

					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_Description = replacedString;

					// The img field is relative and is joined to ServerBasicURL.
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_ImageURL360 = ServerBasicURL + youtubeReturn[i]["img"];
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().is_videoOrPhoto = youtubeReturn[i]["type"];

					obj_ContentsList[i].transform.Find("Text").GetComponent<Text>().text = youtubeReturn[i]["title"];

					string strType360 = youtubeReturn[i]["type"];

					// RSS tiles are always marked as videos.
					if (isRssVideoType)
					{
						obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().is_videoOrPhoto = "1";
						strType360 = "1";
					}

					// Photos get the photo icon and are registered with their full image URL.
					// Everything else is registered as a video with no image.
					if (strType360.Equals("2"))
					{
						obj_imageVideos[i].SetActive(false);
						obj_imagePhotos[i].SetActive(true);

						ContentsInfoManager.getInstance.addListItem(youtubeReturn[i]["url"], youtubeReturn[i]["title"], youtubeReturn[i]["content"], "2", ServerBasicURL + youtubeReturn[i]["img"], youtubeReturn[i]["seq"]);
					}
					else
					{
						obj_imageVideos[i].SetActive(true);
						obj_imagePhotos[i].SetActive(false);

						ContentsInfoManager.getInstance.addListItem(youtubeReturn[i]["url"], youtubeReturn[i]["title"], youtubeReturn[i]["content"], "1", string.Empty, youtubeReturn[i]["seq"]);
					}
				}
				else
				{
					obj_ContentsList[i].transform.parent.Find("UILabel").GetComponent<UILabel>().text = youtubeReturn[i]["title"];

					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Seq = youtubeReturn[i]["seq"];
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Id = youtubeReturn[i]["url"];
					// FullURL starts as the item url; for RSS items it is replaced by link_page
					// further down.
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_FullURL = youtubeReturn[i]["url"];

					if (upload_type.Equals("0"))
					{
						obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL = youtubeReturn[i]["thumb"];
					}
					else
					{
						obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL = youtubeReturn[i]["thumb"];
					}

					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Title = youtubeReturn[i]["title"];
					string replacedString = youtubeReturn[i]["content"];
					replacedString = replacedString.Replace("&amp;", "&");
					replacedString = replacedString.Replace("&lt;", "<");
					replacedString = replacedString.Replace("&gt;", ">");
					replacedString = replacedString.Replace("&quot;", "\"");
					replacedString = replacedString.Replace("<br/>", "\n");

					// The row label shows the description on a single line, while
					// contents_Description keeps the newlines for the detail view.
					obj_ContentsList[i].transform.parent.Find("UILabel_Desc").GetComponent<UILabel>().text = replacedString.Replace("\n", " ");
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Description = replacedString;
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_ImageURL360 = ServerBasicURL + youtubeReturn[i]["img"];
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto = youtubeReturn[i]["type"];

					if (!isRssVideoType)
					{
						// Server items get the Korean publication-date prefix followed by regdate.
						// RSS items show no date.
						obj_ContentsList[i].transform.parent.Find("UILabel_Date").GetComponent<UILabel>().text = "게재일자 : " + youtubeReturn[i]["regdate"];
						obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Date = "게재일자 : " + youtubeReturn[i]["regdate"];
					}
					else
					{
						obj_ContentsList[i].transform.parent.Find("UILabel_Date").GetComponent<UILabel>().text = string.Empty;
						obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Date = string.Empty;
					}

					if (isRssVideoType)
					{
						obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto = "1";
						obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_FullURL = youtubeReturn[i]["link_page"];
					}

					// The icon and the type registered with ContentsInfoManager both follow
					// is_videoOrPhoto, which was forced to "1" for RSS just above.
					if (obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto.Equals("1"))
					{
						obj_ContentsList[i].transform.parent.Find("Texture_Video").gameObject.SetActive(true);
						obj_ContentsList[i].transform.parent.Find("Texture_Photo").gameObject.SetActive(false);

						ContentsInfoManager.getInstance.addListItem(youtubeReturn[i]["url"], youtubeReturn[i]["title"], youtubeReturn[i]["content"], "1", string.Empty, youtubeReturn[i]["seq"]);
					}
					else
					{
						obj_ContentsList[i].transform.parent.Find("Texture_Video").gameObject.SetActive(false);
						obj_ContentsList[i].transform.parent.Find("Texture_Photo").gameObject.SetActive(true);

						ContentsInfoManager.getInstance.addListItem(youtubeReturn[i]["url"], youtubeReturn[i]["title"], youtubeReturn[i]["content"], "2", ServerBasicURL + youtubeReturn[i]["img"], youtubeReturn[i]["seq"]);
					}
				}
			}
		}
		else
		{
			// YouTube search response: the page tokens are read first, then the items array.
			JSONNode youtubeReturn = JSON.Parse(call.text);

			Debug.Log("PrevToken : " + youtubeReturn["prevPageToken"] + ", NextToken : " + youtubeReturn["nextPageToken"]);
			str_PrevPageToken = youtubeReturn["prevPageToken"];
			str_NextPageToken = youtubeReturn["nextPageToken"];

			// In SimpleJSON a missing key compares equal to null, so an absent token is stored as
			// empty. btn_NextPage and btn_AddItem read an empty next token as the last page.
			if (youtubeReturn["prevPageToken"] == null)
			{
				str_PrevPageToken = string.Empty;
			}

			if (youtubeReturn["nextPageToken"] == null)
			{
				str_NextPageToken = string.Empty;
			}

			youtubeReturn = youtubeReturn["items"];

			if (call.text == string.Empty || call.text == null)
			{
				Debug.Log("ERROR>>>");
			}

			getDataCounter = youtubeReturn.Count;

			if (getDataCounter <= 0)
			{
				Debug.Log("Nothing Found!");
			}

			Debug.Log("Count : " + youtubeReturn.Count);

			if (isVRMode)
			{
				// Unlike the 360 branch, VR mode here hides every tile in obj_ContentsList before
				// showing the first Count again.
				if (youtubeReturn.Count < maxresults)
				{
					for (int i = 0; i < obj_ContentsList.Length; i++)
					{
						obj_ContentsList[i].SetActive(false);
					}

					for (int i = 0; i < youtubeReturn.Count; i++)
					{
						obj_ContentsList[i].SetActive(true);
					}
				}
				else
				{
					for (int i = 0; i < maxresults; i++)
					{
						obj_ContentsList[i].SetActive(true);
					}
				}
			}
			else
			{
				if (youtubeReturn.Count < 10)
				{
					for (int i = 0; i < 10; i++)
					{
						obj_ContentsList[i].transform.parent.gameObject.SetActive(false);
					}

					for (int i = 0; i < youtubeReturn.Count; i++)
					{
						obj_ContentsList[i].transform.parent.gameObject.SetActive(true);
					}
				}
				else
				{
					for (int i = 0; i < 10; i++)
					{
						obj_ContentsList[i].transform.parent.gameObject.SetActive(true);
					}
				}
			}

			for (int i = 0; i < youtubeReturn.Count; i++)
			{
				// The high thumbnail URL is switched to maxresdefault and stored in
				// contents_ThumbnailsURL. DownloadStreamingImageAndLoad turns maxresdefault into
				// mqdefault before downloading, so the row itself shows the medium image.
				string realThumbnail = youtubeReturn[i]["snippet"]["thumbnails"]["high"]["url"];
				realThumbnail = realThumbnail.Replace("hqdefault.jpg", "maxresdefault.jpg");

				DownloadStreamingImageAndLoad(realThumbnail, i);//첫 이미지 로딩하는 부분

				if (isVRMode)
				{
					// The playback id is id.videoId, and FullURL is the watch URL built from it.
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_Id = youtubeReturn[i]["id"]["videoId"];
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_FullURL = YoutubeVideoBasicURL + youtubeReturn[i]["id"]["videoId"];
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL = realThumbnail;
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_Title = youtubeReturn[i]["snippet"]["title"];
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().contents_Description = youtubeReturn[i]["snippet"]["description"];
					obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().is_videoOrPhoto = "1";

					//youtube api return does not indicate video or picture
					//so I emulate the video request to dispay video icon
					if (obj_ContentsList[i].GetComponent<CtrEachContentsInfo>().is_videoOrPhoto.Equals("1"))
					{
						obj_ContentsList[i].transform.Find("Image_Video").gameObject.SetActive(true);
						obj_ContentsList[i].transform.Find("Image_Photo").gameObject.SetActive(false);
					}
					else
					{
						obj_ContentsList[i].transform.Find("Image_Video").gameObject.SetActive(false);
						obj_ContentsList[i].transform.Find("Image_Photo").gameObject.SetActive(true);
					}

					obj_ContentsList[i].transform.Find("Text").GetComponent<Text>().text = youtubeReturn[i]["snippet"]["title"];
				}
				else
				{
					obj_ContentsList[i].transform.parent.Find("UILabel").GetComponent<UILabel>().text = youtubeReturn[i]["snippet"]["title"];
					obj_ContentsList[i].transform.parent.Find("UILabel_Desc").GetComponent<UILabel>().text = youtubeReturn[i]["snippet"]["description"];

					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Id = youtubeReturn[i]["id"]["videoId"];
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_FullURL = YoutubeVideoBasicURL + youtubeReturn[i]["id"]["videoId"];
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL = realThumbnail;
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Title = youtubeReturn[i]["snippet"]["title"];
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Description = youtubeReturn[i]["snippet"]["description"];
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto = "1";

					//youtube api return does not indicate video or picture
					//so I emulate the video request to dispay video icon
					if (obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto.Equals("1"))
					{
						obj_ContentsList[i].transform.parent.Find("Texture_Video").gameObject.SetActive(true);
						obj_ContentsList[i].transform.parent.Find("Texture_Photo").gameObject.SetActive(false);
					}
					else
					{
						obj_ContentsList[i].transform.parent.Find("Texture_Video").gameObject.SetActive(false);
						obj_ContentsList[i].transform.parent.Find("Texture_Photo").gameObject.SetActive(true);
					}

					// ToString on a SimpleJSON string node includes the surrounding quotes.
					// Substring(1, 10) therefore takes the date part after the opening quote, and
					// Substring(12, 8) skips the separator at index 11 to take hh:mm:ss. A shorter
					// value throws.
					string replacedString = "게재일자 : " + youtubeReturn[i]["snippet"]["publishedAt"].ToString().Substring(1, 10) + " " + youtubeReturn[i]["snippet"]["publishedAt"].ToString().Substring(12, 8);
					obj_ContentsList[i].transform.parent.Find("UILabel_Date").GetComponent<UILabel>().text = replacedString;
					obj_ContentsList[i].transform.parent.GetComponent<CtrEachContentsInfo>().contents_Date = replacedString;//날짜
				}

				// Registered in both modes, with no image and no seq.
				ContentsInfoManager.getInstance.addListItem(youtubeReturn[i]["id"]["videoId"], youtubeReturn[i]["snippet"]["title"], youtubeReturn[i]["snippet"]["description"], "1", string.Empty, string.Empty);
			}
		}
	}

	/// <summary>
	/// Appends YouTube results as new rows under m_ScrollRoot, below the existing children, instead
	/// of overwriting the fixed rows.
	/// </summary>
	private IEnumerator VideoSearchV3OnlyForAddListItem(string url)
	{
		// The flag is set before the request and cleared as soon as the response arrives, before
		// parsing, so a response that fails to parse doesn't keep later appends blocked.
		isAddingListItem = true;
		WWW call = new WWW(url);
		yield return call;
		isAddingListItem = false;

		JSONNode youtubeReturn = JSON.Parse(call.text);

		// The new tokens replace the stored ones, so the next append and btn_NextPage continue
		// from this page.
		str_PrevPageToken = youtubeReturn["prevPageToken"];
		str_NextPageToken = youtubeReturn["nextPageToken"];

		if (youtubeReturn["prevPageToken"] == null)
		{
			str_PrevPageToken = string.Empty;
		}

		if (youtubeReturn["nextPageToken"] == null)
		{
			str_NextPageToken = string.Empty;
		}

		youtubeReturn = youtubeReturn["items"];

		if (call.text == string.Empty || call.text == null)
		{
			Debug.Log("ERROR>>>");
		}

		getDataCounter = youtubeReturn.Count;

		if (getDataCounter <= 0)
		{
			Debug.Log("Nothing Found!");
		}

		Debug.Log("Count : " + youtubeReturn.Count);

		// ..Local AddItem.................................
		GameObject addItem = Resources.Load("ContentsListItem/Item") as GameObject;
		
		// Child count before adding. NGUITools.AddChild puts each new row last, so row i of this
		// batch is child CurrentTotalContentsList + i, the index the thumbnail loader uses.
		int CurrentTotalContentsList = m_ScrollRoot.transform.childCount;
		Debug.Log("ContentCount : " + CurrentTotalContentsList);
		for (int i = 0; i < youtubeReturn.Count; i++)
		{
			GameObject newObj = NGUITools.AddChild(m_ScrollRoot, addItem);
			
			// x comes from the prefab's own position, and y is one step below the previous row.
			newObj.transform.localPosition = new Vector3(addItem.transform.position.x, currentPosition + addPositionX, 0);
			
			newObj.transform.Find("UILabel").GetComponent<UILabel>().text = youtubeReturn[i]["snippet"]["title"];
			newObj.transform.Find("UILabel_Desc").GetComponent<UILabel>().text = youtubeReturn[i]["snippet"]["description"];
			
			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Id = youtubeReturn[i]["id"]["videoId"];
			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_FullURL = YoutubeVideoBasicURL + youtubeReturn[i]["id"]["videoId"];

			string realThumbnail = youtubeReturn[i]["snippet"]["thumbnails"]["high"]["url"];
			realThumbnail = realThumbnail.Replace("hqdefault.jpg", "maxresdefault.jpg");

			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL = realThumbnail;
			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Title = youtubeReturn[i]["snippet"]["title"];
			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Description = youtubeReturn[i]["snippet"]["description"];

			//youtube api return does not indicate video or picture
			//so I emulate the video request to dispay video icon
			newObj.transform.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto = "1";

			// Same quoted-string offsets as the date on the fixed rows.
			string replacedString = "게재일자 : " + youtubeReturn[i]["snippet"]["publishedAt"].ToString().Substring(1, 10) + " " + youtubeReturn[i]["snippet"]["publishedAt"].ToString().Substring(12, 8);
			newObj.transform.Find("UILabel_Date").GetComponent<UILabel>().text = replacedString;
			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Date = replacedString;//날짜
			if (newObj.transform.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto.Equals("1"))
			{
				newObj.transform.Find("Texture_Video").gameObject.SetActive(true);
				newObj.transform.Find("Texture_Photo").gameObject.SetActive(false);
			}
			else
			{
				newObj.transform.Find("Texture_Video").gameObject.SetActive(false);
				newObj.transform.Find("Texture_Photo").gameObject.SetActive(true);
			}

			ContentsInfoManager.getInstance.addListItem(youtubeReturn[i]["id"]["videoId"], youtubeReturn[i]["snippet"]["title"], youtubeReturn[i]["snippet"]["description"], "1", string.Empty, string.Empty);

			// Advancing after each placement keeps rows 708 units apart: -7112, -7820 and so on
			// from the initial -6404.
			currentPosition += addPositionX;
			DownloadStreamingImageAndLoadForAddListItem(realThumbnail, CurrentTotalContentsList + i);
		}
	}

	/// <summary>
	/// Show the next or previous three VR categories. VRMenuSearchForPage fetches the whole list
	/// again on every call.
	/// </summary>
	public void Call_NextPageForVRMode()
	{
		StartCoroutine(VRMenuSearchForPage(1));
	}

	public void Call_PrevPageForVRMode()
	{
		StartCoroutine(VRMenuSearchForPage(-1));
	}

	public IEnumerator VRMenuSearchForPage(int direction)
	{
		// Requests the full category list for the last type and takes from it the three entries
		// that belong to the new page.
		string url = ServerRequestBasicURL + "getCategories.php?type=" + current_MenuForVR;
		WWW call = new WWW(url);
		Debug.Log("Loading...");
		yield return call;

		Debug.Log(call.text);

		JSONNode serverReturn = JSON.Parse(call.text);
		serverReturn = serverReturn["list"];

		if (call.text == string.Empty || call.text == null)
		{
			Debug.Log("ERROR>>>");
		}

		Debug.Log("ServerMenu Count : " + serverReturn.Count);
		// Going back stops on page 1. Going forward stops when the list has no entries past the
		// current page; for example, 6 categories on page 2 stop because 6 <= 3 * 2.
		if (direction == -1)
		{
			if (current_VRMenuPage == 1)
			{
				Debug.Log("Can't load more");
				//previous Page Disable
				yield break;
			}
		}
		else if (direction == 1)
		{
			if (serverReturn.Count <= (3 * current_VRMenuPage))
			{
				Debug.Log("Can't load more");
				yield break;
			}
		}

		if (direction == 1)
		{
			current_VRMenuPage++;
		}
		else
		{
			current_VRMenuPage--;
		}

		// Number of entries on the new page. Going forward from page 2 to 3 with 8 categories: 8 <
		// 9 gives 8, and subtracting the start index 6 leaves 2. Going back always fills a whole
		// page: on page 2 that is 6 - 3 = 3.
		int maxCount = 0;

		if (serverReturn.Count < (3 * current_VRMenuPage)) // 360/2D 8개 셋째번 페이지 디스플레이로 인한 개수 Differ 문제발생
		{
			maxCount = serverReturn.Count;
		}
		else
		{
			maxCount = 3 * current_VRMenuPage;
		}

		if (direction == -1)
		{
			maxCount = (3 * current_VRMenuPage);
		}

		int diffValue = (current_VRMenuPage - 1) * 3; // startIndex value

		maxCount -= diffValue;

		// All buttons are hidden, then the first maxCount shown, so buttons past a short last page
		// stay hidden.
		for (int i = 0; i < obj_MenuList.Length; i++)
		{
			obj_MenuList[i].SetActive(false);
		}

		for (int i = 0; i < maxCount; i++)
		{
			obj_MenuList[i].SetActive(true);
		}

		Debug.Log("MaxCount : " + maxCount);

		for (int i = 0; i < maxCount; i++)
		{
			if (current_MenuForVR.Contains("video"))
			{
				isContents360 = false;
				contentsPage_360 = 1;

				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().selected_menu = "2DVideo";
				// The index i + diffValue maps button i to its entry on the current page.
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i + diffValue]["youtube_id"];
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Title = serverReturn[i + diffValue]["title"];

				string strRssVideoType = serverReturn[i + diffValue]["video_type"];

				// RSS video categories (video_type "1") use seq as their id instead of youtube_id.
				if (strRssVideoType.Equals("1"))
				{
					obj_MenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = true;
					obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i + diffValue]["seq"];
				}
				else
				{
					obj_MenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = false;
				}

				obj_MenuList[i].transform.Find("Text").GetComponent<Text>().text = serverReturn[i + diffValue]["title"];
			}
			else
			{
				isContents360 = true;

				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().selected_menu = "360Contents";
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i + diffValue]["seq"];
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Title = serverReturn[i + diffValue]["title"];
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = false;

				obj_MenuList[i].transform.Find("Text").GetComponent<Text>().text = serverReturn[i + diffValue]["title"];
			}
		}

		// Highlights the first button and resets the VR page indicators to match the menu that is
		// selected next.
		changeMenuBackgroundColor(1);

		// The page's first button becomes the selected menu, and its content is loaded.
		current_MenuLink = obj_MenuList[0].GetComponent<CtrEachMenuInfo>().menu_Id;
		isRssVideoType = obj_MenuList[0].GetComponent<CtrEachMenuInfo>().isRSS_Video;
	
		refresh_YoutubeV3Call();
	}
	
	/// <summary>
	/// LiveTV and ZenvariaTV skip the category request and load a fixed channel directly.
	/// </summary>
	public IEnumerator MenuSearchV3OnlyForSelectedCategory(string type)    //첫 메뉴 카테고리 가져오는곳
	{
		if (type.Equals("LiveTV"))
		{
			current_MenuLink = "LIVE_TV_CHANNEL_ID";
			isRssVideoType = false;
			refresh_YoutubeV3Call();

			yield break;
		}
		else if (type.Equals("ZenvariaTV"))
		{
			current_MenuLink = "MAIN_TV_CHANNEL_ID";
			isRssVideoType = false;
			refresh_YoutubeV3Call();

			yield break;
		}

		// A new category list starts on VR menu page 1, and its type is kept for
		// VRMenuSearchForPage.
		current_VRMenuPage = 1;

		current_MenuForVR = type;
		string url = ServerRequestBasicURL + "getCategories.php?type=" + type;
		WWW call = new WWW(url);
		Debug.Log("Loading...");
		yield return call;

		JSONNode serverReturn = JSON.Parse(call.text);
		serverReturn = serverReturn["list"];

		if (call.text == string.Empty || call.text == null)
		{
			Debug.Log("ERROR>>>");
		}

		// Non-VR shows one button per category and widens the horizontal menu past three: 5
		// categories give 350 + 2 * 115 = 580.
		if (!isVRMode)
		{
			for (int i = 0; i < obj_MenuList.Length; i++)
			{
				if (i < serverReturn.Count)
				{
					obj_MenuList[i].SetActive(true);
				}
				else
				{
					obj_MenuList[i].SetActive(false);
				}
			}

			if (serverReturn.Count > 3)
			{
				int addValue = 350 + ((serverReturn.Count - 3) * addPosition_Menu);

				menuScrollView_ContentRoot.GetComponent<RectTransform>().sizeDelta = new Vector2(addValue, 0);
			}
		}

		int showMaxMenuCount = 0;

		// VR shows only the first page of three; VRMenuSearchForPage shows the rest.
		if (isVRMode)
		{
			showMaxMenuCount = Math.Min(3, serverReturn.Count);
		}
		else
		{
			showMaxMenuCount = serverReturn.Count;
		}

		// Button i has to exist for each category shown, so outside VR mode obj_MenuList needs at
		// least as many entries as there are categories.
		for (int i = 0; i < showMaxMenuCount; i++)
		{
			// A type containing "video" marks 2D menus; any other type, including the empty one
			// from Start, is filled as 360 menus.
			if (type.Contains("video"))
			{
				isContents360 = false;
				contentsPage_360 = 1;

				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().selected_menu = "2DVideo";
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i]["youtube_id"];
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Title = serverReturn[i]["title"];

				string strRssVideoType = serverReturn[i]["video_type"];

				if (strRssVideoType.Equals("1"))
				{
					obj_MenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = true;
					obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i]["seq"];
				}
				else
				{
					obj_MenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = false;
				}

				obj_MenuList[i].transform.Find("Text").GetComponent<Text>().text = serverReturn[i]["title"];
			}
			else
			{
				isContents360 = true;

				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().selected_menu = "360Contents";
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i]["seq"];
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Title = serverReturn[i]["title"];
				obj_MenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = false;

				obj_MenuList[i].transform.Find("Text").GetComponent<Text>().text = serverReturn[i]["title"];
			}
		}

		// Selects the first category and loads it. If the list is empty, button 0 keeps the id it
		// already had.
		current_MenuLink = obj_MenuList[0].GetComponent<CtrEachMenuInfo>().menu_Id;
		isRssVideoType = obj_MenuList[0].GetComponent<CtrEachMenuInfo>().isRSS_Video;
	
		refresh_YoutubeV3Call();
	}

    //For Vertical Menu
    public IEnumerator MenuSearchV3OnlyForSelectedCategory(string type, bool isFromNavigation)
    {
        if (type.Equals("LiveTV"))
        {
            current_MenuLink = "LIVE_TV_CHANNEL_ID";
            isRssVideoType = false;
            refresh_YoutubeV3Call();

            yield break;
        }
        else if (type.Equals("ZenvariaTV"))
        {
            current_MenuLink = "MAIN_TV_CHANNEL_ID";
            isRssVideoType = false;
            refresh_YoutubeV3Call();

            yield break;
        }

        string url = ServerRequestBasicURL + "getCategories.php?type=" + type;
        WWW call = new WWW(url);
        Debug.Log("Loading...");
        yield return call;

        JSONNode serverReturn = JSON.Parse(call.text);
        serverReturn = serverReturn["list"];

        if (call.text == string.Empty || call.text == null)
        {
            Debug.Log("ERROR>>>");
        }

        if (!isVRMode)
        {
            for (int i = 0; i < obj_MenuList.Length; i++)
            {
                if (i < serverReturn.Count)
                {
                    obj_MenuList[i].SetActive(true);
                }
                else
                {
                    obj_MenuList[i].SetActive(false);
                }
            }

            if (serverReturn.Count > 3)
            {
                // Same width formula with a step of 114: 5 categories give 350 + 2 * 114 = 578.
                int addValue = 350 + ((serverReturn.Count - 3) * 114);
                
                menuScrollView_ContentRoot.GetComponent<RectTransform>().sizeDelta = new Vector2(addValue, 0);
            }
        }
     
        int showMaxMenuCount = 0;
        
        if (isVRMode)
        {
            showMaxMenuCount = Math.Min(3, serverReturn.Count);
        }
        else 
        {
            showMaxMenuCount = serverReturn.Count;
        }

        for (int i = 0; i < showMaxMenuCount; i++)
        {   
            if (type.Contains("video"))
            {
                isContents360 = false;
                contentsPage_360 = 1;

                obj_MenuList[i].GetComponent<CtrEachMenuInfo>().selected_menu = "2DVideo";
                obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i]["youtube_id"];
                obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Title = serverReturn[i]["title"];              
                
                string strRssVideoType = serverReturn[i]["video_type"];

                if (strRssVideoType.Equals("1"))
                {
                    obj_MenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = true;
                    obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i]["seq"];
                }
                else
                {
                    obj_MenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = false;
                }

                obj_MenuList[i].transform.Find("Text").GetComponent<Text>().text = serverReturn[i]["title"];
            }
            else
            {
                isContents360 = true;

                obj_MenuList[i].GetComponent<CtrEachMenuInfo>().selected_menu = "360Contents";
                obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i]["seq"];
                obj_MenuList[i].GetComponent<CtrEachMenuInfo>().menu_Title = serverReturn[i]["title"];
                obj_MenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = false;						

                obj_MenuList[i].transform.Find("Text").GetComponent<Text>().text = serverReturn[i]["title"];
            }
        }
    }

    /// <summary>
    /// Lays out the side navigation in two passes. The 360 pass positions its list, records the
    /// height and starts the 2D pass, which continues below it and sizes the content root.
    /// </summary>
    public IEnumerator MenuSearchV3OnlyForSideNavigation(string type)
    {
        // The type parameter is left empty for 360Contents and set to "video" for any other type.
        string pType = string.Empty;
        
        if (type.Equals("360Contents"))
        {
            pType = string.Empty;
        }
        else
        {
            pType = "video";
        }

        string url = ServerRequestBasicURL + "getCategories.php?type=" + pType;
        WWW call = new WWW(url);
        Debug.Log("Loading...");
        yield return call;

        JSONNode serverReturn = JSON.Parse(call.text);
        serverReturn = serverReturn["list"];

        if (call.text == string.Empty || call.text == null)
        {
            Debug.Log("ERROR>>>");
        }

        if (type.Contains("360Contents"))
        {
            for (int i = 0; i < obj_SideNavigation_VRMenuList.Length; i++)
            {
                if (i < serverReturn.Count)
                {
                    obj_SideNavigation_VRMenuList[i].SetActive(true);
                }
                else
                {
                    obj_SideNavigation_VRMenuList[i].SetActive(false);
                }
            }
            
            // Title 0 sits one step down at -30, and 360 item i at (i + 2) steps: -60, -90, -120.
            obj_SideNavigation_StaticMenuTitleList[0].transform.localPosition = new Vector3(34, addHeight_SideMenuItem /*(min 20 max 40 addHeight:30)*/, 0);
            
            for (int i = 0; i < obj_SideNavigation_VRMenuList.Length; i++)
            {
                if (i < serverReturn.Count)
                {
                    obj_SideNavigation_VRMenuList[i].transform.localPosition = new Vector3(20, (i + 1 + 1) * addHeight_SideMenuItem /*수직*/, 0);
                }
            }
            
            //SubMenuPos = 0 + (opt1+1) + (opt2+1) + 1
            obj_sideObj_CurrentHeight = (serverReturn.Count + 1) * addHeight_SideMenuItem;
        }
        else
        {
            for (int i = 0; i < obj_SideNavigation_TwoDMenuList.Length; i++)
            {
                if (i < serverReturn.Count)
                {
                    obj_SideNavigation_TwoDMenuList[i].SetActive(true);
                }
                else
                {
                    obj_SideNavigation_TwoDMenuList[i].SetActive(false);
                }
            }
            
            // Continuing from -120: title 1 goes to -150, title 2 to -180, and the height moves to
            // -180.
            obj_SideNavigation_StaticMenuTitleList[1].transform.localPosition = new Vector3(34, obj_sideObj_CurrentHeight + addHeight_SideMenuItem, 0);
            obj_SideNavigation_StaticMenuTitleList[2].transform.localPosition = new Vector3(20, obj_sideObj_CurrentHeight + -60, 0);
            obj_sideObj_CurrentHeight += -60;
            
            for (int i = 0; i < obj_SideNavigation_TwoDMenuList.Length; i++)
            {
                if (i < serverReturn.Count)
                {
                    // 2D item i sits (i + 1) steps below that: -210, -240.
                    obj_SideNavigation_TwoDMenuList[i].transform.localPosition = new Vector3(20, obj_sideObj_CurrentHeight + (i + 1) * addHeight_SideMenuItem, 0);
                }
            }
            
            obj_sideObj_CurrentHeight += serverReturn.Count * addHeight_SideMenuItem;
            
            // The remaining titles follow the 2D list one step apart, starting one step down. With
            // 2 2D categories the height is -240 and title 3 lands at -270.
            for (int i = 3; i < obj_SideNavigation_StaticMenuTitleList.Length; i++)
            {
                obj_SideNavigation_StaticMenuTitleList[i].transform.localPosition = new Vector3(34, obj_sideObj_CurrentHeight + (i - 2) * addHeight_SideMenuItem, 0);
            }
            
            obj_sideObj_CurrentHeight += (obj_SideNavigation_StaticMenuTitleList.Length - 3) * addHeight_SideMenuItem;
            
            //set to JUMP PageMove
            obj_sideObj_CurrentHeight += addHeight_SideMenuItem;
            
            // The content height is the accumulated offset made positive, including the extra
            // step. With two trailing titles this example gives -240 - 60 - 30 = -330, so a height
            // of 330.
            sideNavigation_MenuList_ContentRoot.GetComponent<RectTransform>().sizeDelta = new Vector2(0, -obj_sideObj_CurrentHeight);
        }

        int showMaxMenuCount = serverReturn.Count;
        Debug.Log("ShowCount : " + showMaxMenuCount);

        for (int i = 0; i < showMaxMenuCount; i++)
        {
            // Labels are filled only for the type passed in, and each side entry gets a "- "
            // prefix.
            if (type.Contains("2DVideo"))
            {
                obj_SideNavigation_TwoDMenuList[i].GetComponent<CtrEachMenuInfo>().selected_menu = "2DVideo";
                obj_SideNavigation_TwoDMenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i]["youtube_id"];
                obj_SideNavigation_TwoDMenuList[i].GetComponent<CtrEachMenuInfo>().menu_Title = serverReturn[i]["title"];

                string strRssVideoType = serverReturn[i]["video_type"];

                if (strRssVideoType.Equals("1"))
                {
                    obj_SideNavigation_TwoDMenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = true;
                    obj_SideNavigation_TwoDMenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i]["seq"];
                }
                else
                {
                    obj_SideNavigation_TwoDMenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = false;
                }

                obj_SideNavigation_TwoDMenuList[i].transform.Find("Text").GetComponent<Text>().text = "- " + serverReturn[i]["title"];
            }
            else if (type.Contains("360Contents"))
            {               
                obj_SideNavigation_VRMenuList[i].GetComponent<CtrEachMenuInfo>().selected_menu = "360Contents";
                obj_SideNavigation_VRMenuList[i].GetComponent<CtrEachMenuInfo>().menu_Id = serverReturn[i]["seq"];
                obj_SideNavigation_VRMenuList[i].GetComponent<CtrEachMenuInfo>().menu_Title = serverReturn[i]["title"];
                obj_SideNavigation_VRMenuList[i].GetComponent<CtrEachMenuInfo>().isRSS_Video = false;
                
                obj_SideNavigation_VRMenuList[i].transform.Find("Text").GetComponent<Text>().text = "- " + serverReturn[i]["title"];
            }
        }

		// Side Navigation StartCategory.
		if (Application.loadedLevelName.Contains("01_DeviceMain") && type.Contains("360Contents"))
		{
			// Starting the 2D pass from the end of the 360 pass makes sure it reads the height
			// that pass recorded.
			StartCoroutine(MenuSearchV3OnlyForSideNavigation("2DVideo"));
		}
	}

	/// <summary>
	/// Maps any 1-based index onto the three buttons: 4 gives 1 and 3 gives 3.
	/// </summary>
	public void changeMenuBackgroundColor(int idx)
	{
		int realIdx = idx % 3;
		if (realIdx == 0)
		{
			realIdx = 3;
		}

		Debug.Log("idx : " + realIdx);

		if (isVRMode)
		{
			for (int i = 0; i < 3; i++)
			{
				obj_MenuList[i].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_menu_off");
				obj_MenuList[i].transform.Find("Text").GetComponent<Text>().color = Color.black;
			}

			obj_MenuList[realIdx - 1].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_menu_on");
			obj_MenuList[realIdx - 1].transform.Find("Text").GetComponent<Text>().color = Color.white;

			// VR mode also resets the page indicators so that only the first one is on.
			for (int i = 1; i < 3; i++)
			{
				obj_PageList[i].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_off");
			}

			obj_PageList[0].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_on");
		}
		else
		{
			Debug.Log("idx : " + realIdx);
			for (int i = 0; i < 3; i++)
			{
				obj_MenuList[i].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/Device_menu_off");
				obj_MenuList[i].transform.Find("Text").GetComponent<Text>().color = Color.black;
			}

			obj_MenuList[realIdx - 1].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/Device_menu_on");
			obj_MenuList[realIdx - 1].transform.Find("Text").GetComponent<Text>().color = Color.blue;
		}
	}
	
	/// <summary>
	/// Shows a thumbnail in row idx, or in the detail image when idx is -1. A 1x1 texture is
	/// assigned at once and the BestHTTP request carries it in Tag, and ImageDownloaded later loads
	/// the bytes into that same texture.
	/// </summary>
	public void DownloadStreamingImageAndLoad(string strURL, int idx)
	{
		strURL = strURL.Trim();

		Texture2D newTex = new Texture2D(1, 1);

		// maxresdefault becomes mqdefault, so YouTube rows download the medium thumbnail even
		// though contents_ThumbnailsURL holds the maxresdefault name.
		if (strURL.Contains("maxresdefault.jpg"))
		{
			strURL = strURL.Replace("maxresdefault.jpg", "mqdefault.jpg");
		}

		Sprite set = Sprite.Create(newTex, new Rect(0, 0, newTex.width, newTex.height), new Vector2(0, 0));

		// new Uri throws on a malformed or empty string, so a bad thumb value stops here before
		// any image is assigned.
		HTTPRequest request = new HTTPRequest(new System.Uri(strURL), ImageDownloaded);
		request.Tag = newTex;
		request.Send();

		if (idx != -1)
		{
			if (isVRMode)
			{ 
				obj_ContentsList[idx].GetComponent<Image>().sprite = null;
				Resources.UnloadUnusedAssets();

				obj_ContentsList[idx].GetComponent<Image>().sprite = set;
			}
			else
			{
				obj_ContentsList[idx].GetComponent<UITexture>().mainTexture = newTex;
				// The texture name is "0" followed by the 1-based index, for example "01" for row
				// 0.
				obj_ContentsList[idx].GetComponent<UITexture>().mainTexture.name = "0" + (idx + 1);
			}
		}
		else
		{
			obj_detailContentsImage.GetComponent<Image>().sprite = null;
			Resources.UnloadUnusedAssets();
			
			obj_detailContentsImage.GetComponent<Image>().sprite = set;
			obj_detailContentsImage.GetComponent<Image>().preserveAspect = true;
		}
	}

	/// <summary>
	/// Same as above for appended rows: idx is the child index of the new row under m_ScrollRoot.
	/// The texture gets the plain 1-based index as its name, for example "13" for child 12.
	/// </summary>
	public void DownloadStreamingImageAndLoadForAddListItem(string strURL, int idx)
	{
		strURL = strURL.Trim();

		Texture2D newTex = new Texture2D(1, 1);

		if (strURL.Contains("maxresdefault.jpg"))
		{
			strURL = strURL.Replace("maxresdefault.jpg", "mqdefault.jpg");
		}

		Sprite set = Sprite.Create(newTex, new Rect(0, 0, newTex.width, newTex.height), new Vector2(0, 0));

		// Here the placeholder is assigned before the request is sent; the row's Texture child
		// must carry a UITexture.
		m_ScrollRoot.transform.GetChild(idx).Find("Texture").GetComponent<UITexture>().mainTexture = newTex;
		m_ScrollRoot.transform.GetChild(idx).Find("Texture").GetComponent<UITexture>().mainTexture.name = (idx + 1).ToString();
		
		HTTPRequest request = new HTTPRequest(new System.Uri(strURL), ImageDownloaded);
		request.Tag = newTex;
		request.Send();
	}

    //Load PrevPage Contents
    public void btn_PrevPage()
	{
		// Server content pages by number. The decrement happens while the URL is built, so an
		// out-of-range page is caught afterwards: page 1 goes to 0, is restored to 1, and nothing
		// is sent.
		if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents") || isRssVideoType)
		{
			string url = ServerRequestBasicURL + "getNews.php?page=" + (--contentsPage_360) + "&cate=" + current_MenuLink;

			if (isRssVideoType)
			{
				url = ServerRequestBasicURL + "getRssArticles.php?page=" + contentsPage_360 + "&seq=" + current_MenuLink;
			}

			if (contentsPage_360 < 1)
			{
				contentsPage_360 = 1;//Add 

				Debug.Log("This Page is First Page.");

				isRequestOtherPage = false;
				return;
			}

			isRequestOtherPage = true;

			if (isVRMode)
			{
				// The page indicator cycles through three slots: page 4 lights slot 1 and page 3
				// lights slot 3.
				int idx = contentsPage_360 % 3;
				if (idx == 0)
				{
					idx = 3;
				}

				Debug.Log("idx : " + idx);

				for (int i = 0; i < 3; i++)
				{
					obj_PageList[i].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_off");
				}

				obj_PageList[idx - 1].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_on");
			}

			// Only VR requests pass a page size; in non-VR mode the count is left to the server.
			if (isVRMode)
			{
				url += "&count=" + maxresults;
			}

			// A single argument selects the overload that passes this URL straight to
			// VideoSearchV3OnlyForVideos. In the device-main scene that overload also removes
			// appended rows.
			YoutubeV3Call(url);
		}
		else
		{
			// YouTube pages by token; here contentsPage_360 drives only the page indicator.
			if (--contentsPage_360 < 1)
			{
				contentsPage_360 = 1;//Add 

				Debug.Log("This Page is First Page.");

				isRequestOtherPage = false;
				return;
			}

			isRequestOtherPage = true;

			int idx = contentsPage_360 % 3;
			if (idx == 0)
			{
				idx = 3;
			}

			Debug.Log("idx : " + idx);

			for (int i = 0; i < 3; i++)
			{
				obj_PageList[i].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_off");
			}

			obj_PageList[idx - 1].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_on");

			// The request goes out only when a previous token is held, and only after the
			// 0.8-second delay.
			if (str_PrevPageToken.Length != 0)
			{
				YoutubeV3Call(current_MenuLink, str_PrevPageToken);
			}
		}
	}

	//Load NextPage Contents
	public void btn_NextPage()
	{
		// The increment happens inside the URL: with 3 pages, page 3 becomes 4, is restored to 3,
		// and nothing is sent.
		if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents") || isRssVideoType)
		{
			string url = ServerRequestBasicURL + "getNews.php?page=" + (++contentsPage_360) + "&cate=" + current_MenuLink;

			if (isRssVideoType)
			{
				url = ServerRequestBasicURL + "getRssArticles.php?page=" + contentsPage_360 + "&seq=" + current_MenuLink;
			}

			if (contentsPage_360 > contentsMaxPage_360)
			{
				contentsPage_360 = contentsMaxPage_360;//Add 

				Debug.Log("This is Last Page.");

				isRequestOtherPage = false;
				return;
			}

			isRequestOtherPage = true;

			if (isVRMode)
			{
				int idx = contentsPage_360 % 3;
				if (idx == 0)
				{
					idx = 3;
				}

				Debug.Log("idx : " + idx);

				for (int i = 0; i < 3; i++)
				{
					obj_PageList[i].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_off");
				}

				obj_PageList[idx - 1].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_on");
			}

			if (isVRMode)
			{
				url += "&count=" + maxresults;
			}

			Debug.Log(url);
			YoutubeV3Call(url);
		}
		else
		{
			Debug.Log("testing!: " + str_NextPageToken);
			// An empty next token means the last search returned no further page.
			if (str_NextPageToken == string.Empty)
			{
				isRequestOtherPage = false;

				Debug.Log("This is Last Page!");
				return;
			}

			isRequestOtherPage = true;

			contentsPage_360 = contentsPage_360 + 1;//Add 

			int idx = contentsPage_360 % 3;
			if (idx == 0)
			{
				idx = 3;
			}

			Debug.Log("idx : " + idx);

			for (int i = 0; i < 3; i++)
			{
				obj_PageList[i].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_off");
			}

			obj_PageList[idx - 1].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/360_page_on");

			if (str_NextPageToken.Length != 0)
			{
				YoutubeV3Call(current_MenuLink, str_NextPageToken);
			}
		}
	}

    //ScrollList - Add ListItem
    public void btn_AddItem()
	{
		// One append at a time, so the next one continues from the page this one brings.
		if (isAddingListItem)
		{
			return;
		}

		// 360 and RSS content appends by page number. YouTube appends by token, ten items at a
		// time, and does nothing once no next token is held.
		if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents") || isRssVideoType)
		{
			btn_Add360Item_from_Server();
		}
		else
		{
			if (str_NextPageToken.Length != 0)
			{
				Debug.Log("List Item Created!");
				YoutubeV3CallforScrollList(current_MenuLink, str_NextPageToken, 10);
			}
		}
	}

	/// <summary>
	/// Shares contentsPage_360 with the paging buttons, so each append advances the same counter
	/// that btn_NextPage and btn_PrevPage read.
	/// </summary>
	public void btn_Add360Item_from_Server()
	{
		Debug.Log("Called more 360Contents Item!");

		// The last page reported by the server has been appended already.
		if (contentsPage_360 >= contentsMaxPage_360)
		{
			return;
		}

		// Pre-increment: on page 1 of 3 this requests page 2.
		string url = ServerRequestBasicURL + "getNews.php?page=" + ++contentsPage_360 + "&cate=" + current_MenuLink;

		if (isRssVideoType)
		{
			url = ServerRequestBasicURL + "getRssArticles.php?page=" + contentsPage_360 + "&seq=" + current_MenuLink;
		}

		Debug.Log("Testing : " + url);
		StartCoroutine(searchOnlyForAddListContents360(url));
	}

    //ScrollList - Add ListItem search contents only
    private IEnumerator searchOnlyForAddListContents360(string url)
	{
		// Set while the request is pending and cleared before parsing, so a bad response doesn't
		// block later appends.
		isAddingListItem = true;
		WWW call = new WWW(url);
		yield return call;
		isAddingListItem = false;
	
		JSONNode serverReturn = JSON.Parse(call.text);
		serverReturn = serverReturn["list"];

		if (call.text == string.Empty || call.text == null)
		{
			Debug.Log("ERROR>>>");
		}

		getDataCounter = serverReturn.Count;

		if (getDataCounter <= 0)
		{
			Debug.Log("Nothing Found!");
		}

		Debug.Log("ServerReturn Count : " + serverReturn.Count);

		// ..Local AddItem.................................
		GameObject addItem = Resources.Load("ContentsListItem/Item") as GameObject;
		
		// New row i becomes child CurrentTotalContentsList + i, the index handed to the thumbnail
		// loader below.
		int CurrentTotalContentsList = m_ScrollRoot.transform.childCount;
		Debug.Log("ContentCount : " + CurrentTotalContentsList);
		for (int i = 0; i < serverReturn.Count; i++)
		{
			GameObject newObj = NGUITools.AddChild(m_ScrollRoot, addItem);
			
			newObj.transform.localPosition = new Vector3(addItem.transform.position.x, currentPosition + addPositionX, 0);
			
			newObj.transform.Find("UILabel").GetComponent<UILabel>().text = serverReturn[i]["title"];

			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Seq = serverReturn[i]["seq"];
			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Id = serverReturn[i]["url"];
            
			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_FullURL = serverReturn[i]["url"];

			string upload_type = serverReturn[i]["upload_type"];
			string strType = serverReturn[i]["type"];

			if (isRssVideoType)
			{
				upload_type = "0";
				strType = "1";
				// RSS rows link to link_page instead of url.
				newObj.transform.GetComponent<CtrEachContentsInfo>().contents_FullURL = serverReturn[i]["link_page"];
			}

			if (strType.Equals("2"))
			{
				upload_type = "1";
			}

			if (upload_type.Equals("0"))
			{
				newObj.transform.GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL = serverReturn[i]["thumb"];
			}
			else
			{
				newObj.transform.GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL = serverReturn[i]["thumb"];
			}

			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Title = serverReturn[i]["title"];
			string replacedString = serverReturn[i]["content"];
			replacedString = replacedString.Replace("&amp;", "&");
			replacedString = replacedString.Replace("&lt;", "<");
			replacedString = replacedString.Replace("&gt;", ">");
			replacedString = replacedString.Replace("&quot;", "\"");
			replacedString = replacedString.Replace("<br/>", "\n");

			// The label shows the description on one line, while contents_Description keeps the
			// newlines.
			newObj.transform.Find("UILabel_Desc").GetComponent<UILabel>().text = replacedString.Replace("\n", " ");
			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Description = replacedString;
			newObj.transform.GetComponent<CtrEachContentsInfo>().contents_ImageURL360 = ServerBasicURL + serverReturn[i]["img"];
			newObj.transform.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto = serverReturn[i]["type"];

			if (!isRssVideoType)
			{
				newObj.transform.Find("UILabel_Date").GetComponent<UILabel>().text = "게재일자 : " + serverReturn[i]["regdate"];
				newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Date = "게재일자 : " + serverReturn[i]["regdate"];
			}
			else
			{
				newObj.transform.Find("UILabel_Date").GetComponent<UILabel>().text = string.Empty;
				newObj.transform.GetComponent<CtrEachContentsInfo>().contents_Date = string.Empty;
			}

			if (isRssVideoType)
			{
				newObj.transform.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto = "1";
			}

			if (newObj.transform.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto.Equals("1"))
			{
				newObj.transform.Find("Texture_Video").gameObject.SetActive(true);
				newObj.transform.Find("Texture_Photo").gameObject.SetActive(false);

				ContentsInfoManager.getInstance.addListItem(serverReturn[i]["url"], serverReturn[i]["title"], serverReturn[i]["content"], "1", string.Empty, serverReturn[i]["seq"]);
			}
			else
			{
				newObj.transform.Find("Texture_Video").gameObject.SetActive(false);
				newObj.transform.Find("Texture_Photo").gameObject.SetActive(true);

				ContentsInfoManager.getInstance.addListItem(serverReturn[i]["url"], serverReturn[i]["title"], serverReturn[i]["content"], "2", ServerBasicURL + serverReturn[i]["img"], serverReturn[i]["seq"]);
			}

			// Rows are spaced by addPositionX along y, continuing from the last appended row.
			currentPosition += addPositionX;

			if (upload_type.Equals("0"))
			{
				DownloadStreamingImageAndLoadForAddListItem(serverReturn[i]["thumb"], CurrentTotalContentsList + i);
			}
			else
			{
				DownloadStreamingImageAndLoadForAddListItem(serverReturn[i]["thumb"], CurrentTotalContentsList + i);
			}
		}
	}

    #region Test

    /// <summary>
    /// Checks whether current_MenuLink is still among the server's categories and logs the result.
    /// </summary>
    public void isExistMenu_in_Server(string currentMenuName = "")
	{
		Debug.Log("name : " + current_MenuLink);
		StartCoroutine(isExistMenuInServer(current_MenuLink));
	}

	/// <summary>
	/// Fetches the categories for the saved category. Ids are compared as seq for 360 or RSS
	/// entries and as youtube_id otherwise, the same way the menus store menu_Id. Only a match is
	/// logged.
	/// </summary>
	public IEnumerator isExistMenuInServer(string menuName)
	{
		string pType = string.Empty;

		if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents"))
		{
			pType = string.Empty;
		}
		else
		{
			pType = "video";
		}

		string url = ServerRequestBasicURL + "getCategories.php?type=" + pType;
		WWW call = new WWW(url);
		Debug.Log("Loading...");
		yield return call;

		JSONNode serverReturn = JSON.Parse(call.text);
		serverReturn = serverReturn["list"];

		if (call.text == string.Empty || call.text == null)
		{
			Debug.Log("ERROR>>>");
		}

		bool isExist = false;
		string pMenuId = string.Empty;
		for (int i = 0; i < serverReturn.Count; i++)
		{
			string strRssVideoType = serverReturn[i]["video_type"];

			if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents") || strRssVideoType.Equals("1"))
			{
				pMenuId = serverReturn[i]["seq"];
			}
			else
			{
				pMenuId = serverReturn[i]["youtube_id"];
			}

			if (pMenuId.Equals(menuName))
			{
				isExist = true;
				break;
			}
		}

		if (isExist)
		{
			Debug.Log("This Menu Existing!");
		}
	}
    #endregion

    #region Unity_Default_Methods
    /// <summary>
    /// Makes NGUI rebuild the texture of every scroll row so newly loaded pixels appear. Each child
    /// needs a Texture child with a UITexture, or Find returns null and this throws.
    /// </summary>
    private void ResetImages()
	{
		if (this.m_ScrollRoot == null)
		{
			return;
		}

		for (int i = 0; i < m_ScrollRoot.transform.childCount; i++)
		{
			m_ScrollRoot.transform.GetChild(i).Find("Texture").GetComponent<UITexture>().Invalidate(true);
		}
	}

	/// <summary>
	/// BestHTTP completion callback for every thumbnail request sent by the two download methods.
	/// </summary>
	void ImageDownloaded(HTTPRequest req, HTTPResponse resp)
	{
		switch (req.State)
		{
			// The request finished without any problem.
			case HTTPRequestStates.Finished:
				if (resp.IsSuccess)
				{
					// Tag is the placeholder texture the requester has already assigned. LoadImage
					// replaces its pixels and size in place, so the row updates without being
					// assigned again.
					Texture2D tex = req.Tag as Texture2D;
					tex.LoadImage(resp.Data);
					ResetImages();

					// Once any download comes from the network, the flag stays false.
					allDownloadedFromLocalCache = allDownloadedFromLocalCache && resp.IsFromCache;
				}
				else // If not we have an error on the server.
				{
					Debug.LogWarning(string.Format("Request finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}",
																				resp.StatusCode,
																				resp.Message,
																				resp.DataAsText));
				}
				break;
			
			// The request finished with an unexpected error.
			case HTTPRequestStates.Error:
				// Failures are only logged, and the row keeps its 1x1 placeholder texture.
				Debug.LogError("Request Finished with Error! " + (req.Exception != null ? (req.Exception.Message + "\n" + req.Exception.StackTrace) : "No Exception"));
				break;

			// The request aborted, initiated by the user.
			case HTTPRequestStates.Aborted:
				Debug.LogWarning("Request Aborted!");
				break;

			// Connecting to the server is timed out.
			case HTTPRequestStates.ConnectionTimedOut:
				Debug.LogError("Connection Timed Out!");
				break;

			// The request didn't finished in the given time.
			case HTTPRequestStates.TimedOut:
				Debug.LogError("Processing the request Timed Out!");
				break;
		}
	}
	#endregion
}
