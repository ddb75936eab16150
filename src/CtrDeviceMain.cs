/*
 * Drives the portrait 2D browsing scene, which has a tab bar, a slide-in side menu, a content list
 * and a detail view. Other components write state through the static access properties. Button
 * handlers and the Android back key store the category in PlayerPrefs and raise static flags.
 * Update polls those flags every frame, clears each one it handles, and swaps the list and detail
 * views. Opening the detail view starts a thumbnail download, and the streaming button turns the
 * screen to landscape before loading the video or 360 photo scene. Start resets the flags and
 * detail fields on each load, because static fields outlive the scene.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/**
 * 일반 2d 서비스 메인
 * 
 */
public class CtrDeviceMain : MonoBehaviour {

    public Camera mCamera;

    public GameObject obj_SideNavigationMenu;
    public GameObject obj_BackgroundforSideMenu;

    public GameObject obj_NGUIMainScrollView;
    public GameObject obj_RootContentsList;
    /// <summary>
    /// List slots that DownloadStreamingImageAndLoad fills by index; any index passed there must
    /// stay below this array's length.
    /// </summary>
    public GameObject[] obj_ContentsList;

    public GameObject obj_RootDetailView;
    public GameObject obj_RootDetailTitle;
    public GameObject obj_RootDetailDate;
    public GameObject obj_RootDetailDescription;
    public GameObject obj_detailContentsImage;

    public GameObject obj_DetailViewListRect;
    /// <summary>
    /// Position of the detail scroll content, restored each time the detail view opens or closes.
    /// After the first load it comes from CtrOpenning, so later reloads reuse the first recorded
    /// value.
    /// </summary>
    Vector3 obj_DetailViewInitPosition;

    public GameObject obj_MainViewListRect;

    public GameObject obj_LiveTVMenu;

    public GameObject obj_GroupFading;
    public GameObject obj_SideNaviTitleBtn;
    public GameObject obj_IOSReturnButton;

	/// <summary>
	/// Shared selection state. It is static so other components can write it through the access
	/// properties and it survives scene reloads; Start resets most of it.
	/// </summary>
	private static string selectedCategoryName;
    private static bool isChangedCategory;
    private static string selectedDetailName;
    private static bool isClickedDetail;
    private static string selectedDetailTitle;
    private static string selectedDetailDescription;
    private static string selectedDetailDate;
    private static string isVideoOrPhoto;

	public static string accessSelectedDetailName{
        get { return selectedDetailName; }
        set { selectedDetailName = value; }
    }

    public static string accessSelectedCategoryName{
        get { return selectedCategoryName; }
        set { selectedCategoryName = value; }
    }

    public static bool accessIsChangedCategory{
        get { return isChangedCategory; }
        set { isChangedCategory = value; }
    }

    public static bool accessIsClickedDetail{
        get { return isClickedDetail; }
        set { isClickedDetail = value; }
    }

    public static string accessSelectedDetailTitle{
        get { return selectedDetailTitle; }
        set { selectedDetailTitle = value; }
    }

    public static string accessSelectedDetailDate{
        get { return selectedDetailDate; }
        set { selectedDetailDate = value; }
    }

    public static string accessSelectedDetailDescription{
        get { return selectedDetailDescription; }
        set { selectedDetailDescription = value; }
    }

    public static string accessIsVideoOrPhoto{
        get { return isVideoOrPhoto; }
        set { isVideoOrPhoto = value; }
    }

    /// <summary>
    /// Forces portrait and hides the side menu before the first frame, since gotoNextScene switches
    /// to landscape before leaving this scene.
    /// </summary>
    void Awake()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        obj_SideNavigationMenu.SetActive(false);
    }
    void Start()
    {
        Debug.Log(widthCheckObj.GetComponent<RectTransform>().rect.height);

        // On mobile, an explicit "false" in either SDK preference shows the off image of the
        // settings switch, matching what btn_settingsType would have stored.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (PlayerPrefs.GetString("WVInitSDK").Equals("false") || PlayerPrefs.GetString("WVSdkUse").Equals("false"))
            {
				obj_SettingStatusImges[0].SetActive(false);
				obj_SettingStatusImges[1].SetActive(true);
			}
        }

        isChangedCategory = false;
        isClickedDetail = false;
        isVideoOrPhoto = "1";//1:video, 2:photo

        selectedDetailName = string.Empty;
        selectedDetailTitle = string.Empty;
        selectedDetailDescription = string.Empty;

        obj_DetailViewInitPosition = obj_DetailViewListRect.transform.position;
        // Vector3.zero means no position was recorded yet: the first run stores the current scene
        // position, and later runs reuse the stored one.
        if (CtrOpenning.accessDeviceMainDetailInitRect == Vector3.zero)
        {
            CtrOpenning.accessDeviceMainDetailInitRect = obj_DetailViewListRect.transform.position;
            obj_DetailViewInitPosition = obj_DetailViewListRect.transform.position;
        }
        else
        {
            obj_DetailViewInitPosition = CtrOpenning.accessDeviceMainDetailInitRect;
        }

        // Live TV categories show the extra live menu with the matching label; "LiveTV" is checked
        // first.
        if (PlayerPrefs.GetString("SelectedCategory").Contains("LiveTV"))
        {
            obj_LiveTVMenu.transform.Find("Button_Live").Find("Text").GetComponent<Text>().text = "샘플TV LIVE";
            obj_LiveTVMenu.SetActive(true);
        }
        else if (PlayerPrefs.GetString("SelectedCategory").Contains("ZenvariaTV"))
        {
            obj_LiveTVMenu.transform.Find("Button_Live").Find("Text").GetComponent<Text>().text = "ZENVARIA TV";
            obj_LiveTVMenu.SetActive(true);
        }
        // Highlights tab 0 for a fresh scene.
        show_CurrentChoicedMenu(0);

        ContentsInfoManager.getInstance.btn_ClearList();
    }
    void Update()
    {
        // The Android back key closes the topmost layer: the side menu if it is open, else the
        // detail view, else the app quits.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (obj_SideNavigationMenu.activeInHierarchy)
                {
                    StartCoroutine(btn_BackgroundForSideMenu());
                    obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = true;
                }
                else if (obj_RootDetailView.activeInHierarchy)
                {
                    obj_RootDetailView.SetActive(false);
                    if (Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        obj_SideNaviTitleBtn.SetActive(true);
                        obj_IOSReturnButton.SetActive(false);
                    }
                    if (!obj_RootContentsList.activeInHierarchy)
                    {
                        obj_RootContentsList.SetActive(true);
                    }
                }
                else {

                    isChangedCategory = true;
                    Application.Quit();
                }
            }
        }

        // A category change resets the list scroll and, if the detail view is open, closes it and
        // clears its image. This block runs before the detail block. If both flags are set in one
        // frame while the detail view is open, isClickedDetail is cleared here and the detail view
        // stays closed.
        if (isChangedCategory)
        {
            isChangedCategory = !isChangedCategory;
            obj_MainViewListRect.transform.localPosition = Vector2.zero;
            if (obj_RootDetailView.activeInHierarchy)
            {

                selectedDetailName = string.Empty;

                obj_detailContentsImage.GetComponent<Image>().sprite = null;
                obj_DetailViewListRect.transform.position = obj_DetailViewInitPosition;
                obj_RootDetailView.SetActive(false);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    obj_SideNaviTitleBtn.SetActive(true);
                    obj_IOSReturnButton.SetActive(false);
                }
                if (isClickedDetail)
                {
                    isClickedDetail = !isClickedDetail;
                }
                if (!obj_RootContentsList.activeInHierarchy)
                {
                    obj_RootContentsList.SetActive(true);
                    obj_RootContentsList.transform.Find("Scroll Bar").GetComponent<UIScrollBar>().value = 0.001f;
                }
            }
        }
        
        // Handles a content click set by CtrDynamicBtnManager: hides the list, fills the detail
        // texts from the static fields, resets the scroll position and starts the thumbnail
        // download. On iOS the title button gives way to the return button.
        if (isClickedDetail)
        {
            isClickedDetail = !isClickedDetail;
            if (obj_RootContentsList.activeInHierarchy)
            {
                obj_RootContentsList.SetActive(false);
            }
            if (!obj_RootDetailView.activeInHierarchy)
            {
                obj_RootDetailView.SetActive(true);
                obj_RootDetailTitle.GetComponent<Text>().text = selectedDetailTitle;
                obj_RootDetailDescription.GetComponent<Text>().text = selectedDetailDescription;
                obj_DetailViewListRect.transform.position = obj_DetailViewInitPosition;
                Debug.Log("testing Date :  " + selectedDetailDate);
                obj_RootDetailDate.GetComponent<Text>().text = selectedDetailDate;
                wakeupDetailView(selectedDetailName);
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    obj_SideNaviTitleBtn.SetActive(false);
                    obj_IOSReturnButton.SetActive(true);
                }
            }

        }
    }
    #region Main Function
    public void Scene_NextScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Toggles the side menu. Opening it closes the settings and device checker panels, slides the
    /// menu to x 250 over 0.15 s, and disables the main scroll view so drags do not move the list
    /// behind it.
    /// </summary>
    public void btn_SideNavigation()
    {
        if (obj_Settings.activeInHierarchy)
        {
            obj_Settings.SetActive(false);
        }
        if (obj_DeviceChecker.activeInHierarchy)
        {
            obj_DeviceChecker.SetActive(false);
        }
        if (!obj_SideNavigationMenu.activeInHierarchy)
        {
            obj_SideNavigationMenu.SetActive(true);
            obj_BackgroundforSideMenu.SetActive(true);
            obj_SideNavigationMenu.transform.DOLocalMoveX(250f, 0.15f).SetEase(Ease.OutQuad);
            obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            StartCoroutine(btn_BackgroundForSideMenu());
            obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = true;
        }
    }
    /// <summary>
    /// Closes the side menu. The wait matches the 0.15 s tween, so the menu is deactivated only
    /// after it has slid back; deactivating it earlier would cut the animation. The side scroll
    /// content is reset to y 0 for the next opening.
    /// </summary>
    public IEnumerator btn_BackgroundForSideMenu()
    {
        obj_BackgroundforSideMenu.SetActive(false);
        obj_SideNavigationMenu.transform.DOLocalMoveX(0f, 0.15f).SetEase(Ease.OutQuad);
        yield return new WaitForSeconds(0.15f);
        obj_SideNavigationMenu.SetActive(false);
        obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = true;
        side_ScrollViewRoot.transform.localPosition = new Vector2(side_ScrollViewRoot.transform.localPosition.x, 0);
    }
    /// <summary>
    /// Each link button below opens a fixed page in the external browser.
    /// </summary>
    public void btn_VrAbout()
    {
        Application.OpenURL("https://vr.news.example");
    }
    public void btn_VrFaq()
    {
		Application.OpenURL("https://vr.news.example/#av_section_3");
	}
    public void btn_VrNotice()
    {
        Application.OpenURL("https://vr.news.example/#av_section_4");
    }
    public void btn_Copyright()
    {
        Application.OpenURL("http://www.news.example/policy/7902000000.html");
    }
    public void btn_SubmitArticle()
    {
		Application.OpenURL("https://app.news.example/Basic/ArticleOffer/addArticleOffer2.aspx");
    }
    public void btn_ZenvariaMark()
    {

        Application.OpenURL("http://www.maker.example/");
    }
    public void btn_AboutYonhapnews()
    {
        Application.OpenURL("http://www.news.example/");
    }
    /// <summary>
    /// With idx -1 the image goes into the detail view, and the type icon is picked first:
    /// 360Contents video gets the VR icon, other video gets the 2D video icon, and "2" gets the
    /// photo icon. Any other idx loads the image into that list slot.
    /// </summary>
    public IEnumerator DownloadStreamingImageAndLoad(string strURL, int idx)
    {
        strURL = strURL.Trim();

        if (idx == -1)
        {
            if (isVideoOrPhoto.Equals("1"))
            {
                if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents"))
                {
                    obj_detailContentsImage.transform.Find("Image_TypeIcon").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("DetailTypeIcon/DeviceMain_ContentType_Icon_VR");
                }
                else
                {
                    obj_detailContentsImage.transform.Find("Image_TypeIcon").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("DetailTypeIcon/DeviceMain_ContentType_Icon_2DVideo");
                }
            }
            else
            {
                obj_detailContentsImage.transform.Find("Image_TypeIcon").GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("DetailTypeIcon/DeviceMain_ContentType_Icon_Photo");
            }
        }

        Texture2D texture = new Texture2D(1, 1);
        WWW www = new WWW(strURL);
        yield return www;

        // A failed request is retried once. A maxresdefault.jpg name is first swapped for
        // mqdefault.jpg; any other URL is requested again unchanged.
        if (!string.IsNullOrEmpty(www.error))
        {
            if(strURL.Contains("maxresdefault.jpg"))
            {
                strURL = strURL.Replace("maxresdefault.jpg", "mqdefault.jpg");
            }

            www.Dispose();
            www = new WWW(strURL);
            yield return www;
        }

        www.LoadImageIntoTexture(texture);

        // The sprite covers the whole texture with a bottom-left pivot.
        Sprite imageSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
        if (idx != -1)
        {
            obj_ContentsList[idx].GetComponent<UITexture>().mainTexture = texture;
            // Slot textures are named from the one-based index, so idx 2 gives "03".
            obj_ContentsList[idx].GetComponent<UITexture>().mainTexture.name = "0" + (idx + 1).ToString();
        }
        else
        {
            // The old sprite is dropped before UnloadUnusedAssets so it can be unloaded, then the
            // new sprite is set.
            obj_detailContentsImage.GetComponent<Image>().sprite = null;
            Resources.UnloadUnusedAssets();
            obj_detailContentsImage.GetComponent<Image>().sprite = imageSprite;
        }

        www.Dispose();
        www = null;
    }
    /// <summary>
    /// Same download without the retry or type icon; the result is shown on this object's own Image
    /// with its aspect preserved.
    /// </summary>
    public IEnumerator DownloadStreamingImgAndSetToImageUI(string strURL)
    {
        strURL = strURL.Trim();
        WWW www = new WWW(strURL);
        yield return www;
        Texture2D texture = new Texture2D(1, 1);
        www.LoadImageIntoTexture(texture);

        Sprite imageSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));

        this.gameObject.GetComponent<Image>().sprite = null;
        Resources.UnloadUnusedAssets();
        this.gameObject.GetComponent<Image>().sprite = imageSprite;
        this.gameObject.GetComponent<Image>().preserveAspect = true;

        www.Dispose();
        www = null;
    }
  
	/// <summary>
	/// Shows the bundled loading image at once and lets the download coroutine replace it. The
	/// argument is the thumbnail URL that btn_SelectedContents stores.
	/// </summary>
	public void wakeupDetailView(string selectedContentsImage)
    {
        obj_detailContentsImage.GetComponent<Image>().sprite = null;
        Resources.UnloadUnusedAssets();
        obj_detailContentsImage.GetComponent<Image>().sprite = Resources.Load("image-loadingEmpty", typeof(Sprite)) as Sprite;
        StartCoroutine(DownloadStreamingImageAndLoad(selectedContentsImage, -1));
    }
    /// <summary>
    /// Photos ("2") go to the 360 photo scene and everything else goes to the streaming scene. The
    /// fading group is shown while gotoNextScene waits.
    /// </summary>
    public void btn_Streaming()
    {
        if(isVideoOrPhoto.Equals("2"))
        {
			StartCoroutine(gotoNextScene("03_Space_360Photo"));
		}
		else
        {
			StartCoroutine(gotoNextScene("02_Bridge_Streaming"));
		}
		obj_GroupFading.SetActive(true);
    }
    /// <summary>
    /// Takes about 2 s in all: 1 s before the orientation change and 1 s after it, before the scene
    /// loads.
    /// </summary>
    public IEnumerator gotoNextScene(string sceneName)
    {
        yield return new WaitForSeconds(1f);
        // MotionSdkLib decides which landscape side the next scene uses.
        if (MotionSdkLib.IsLandscapeLeftForVR())
        {
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
        else
        {
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
        yield return new WaitForSeconds(1f);

        Scene_NextScene(sceneName);
    }

    /// <summary>
    /// Uses the same layering as the Android back key in Update, wired to the iOS return button.
    /// </summary>
    public void btn_ReturnForIOS()
    {
        if (obj_SideNavigationMenu.activeInHierarchy)
        {
            StartCoroutine(btn_BackgroundForSideMenu());
            obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = true;
        }
        else if (obj_RootDetailView.activeInHierarchy)
        {
            obj_RootDetailView.SetActive(false);
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                obj_SideNaviTitleBtn.SetActive(true);
                obj_IOSReturnButton.SetActive(false);
            }
            if (!obj_RootContentsList.activeInHierarchy)
            {
                obj_RootContentsList.SetActive(true);
            }
        }
        else
        {
            isChangedCategory = true;
            Application.Quit();
        }
    }
    #endregion


    /* 
     * 여기까지
     * 아래는 사이드 네비게이션 이벤트 관련
     */
    #region SideNavigation
    public void btn_Selected2DVideo()
    {
        // Each category button stores its category in PlayerPrefs and shows or hides the live TV
        // menu. It then raises isChangedCategory so Update resets the list next frame, and closes
        // the side menu.
        PlayerPrefs.SetString("SelectedCategory", "2DVideo");
        Debug.Log("Current Mode : " + PlayerPrefs.GetString("SelectedCategory"));
        if (obj_LiveTVMenu.activeInHierarchy)
        {
            obj_LiveTVMenu.SetActive(false);
        }
        isChangedCategory = true;
        StartCoroutine(btn_BackgroundForSideMenu());
        obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = true;
    }
    public void btn_Selected2DLiveTV()
    {
        PlayerPrefs.SetString("SelectedCategory", "LiveTV");
        Debug.Log("Current Mode : " + PlayerPrefs.GetString("SelectedCategory"));
        obj_LiveTVMenu.transform.Find("Button_Live").Find("Text").GetComponent<Text>().text = "샘플TV LIVE";
        obj_LiveTVMenu.SetActive(true);
        isChangedCategory = true;
        StartCoroutine(btn_BackgroundForSideMenu());
        obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = true;
    }
    public void btn_SelectedZenvariaTV()
    {
        PlayerPrefs.SetString("SelectedCategory", "ZenvariaTV");
        Debug.Log("Current Mode : " + PlayerPrefs.GetString("SelectedCategory"));
        obj_LiveTVMenu.SetActive(true);
        obj_LiveTVMenu.transform.Find("Button_Live").Find("Text").GetComponent<Text>().text = "ZENVARIA TV";
        isChangedCategory = true;
        StartCoroutine(btn_BackgroundForSideMenu());
        obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = true;
    }
    public void btn_Selected2DPhoto()
    {
        PlayerPrefs.SetString("SelectedCategory", "2DPhoto");
        if (obj_LiveTVMenu.activeInHierarchy)
        {
            obj_LiveTVMenu.SetActive(false);
        }
        Debug.Log("Current Mode : " + PlayerPrefs.GetString("SelectedCategory"));
        isChangedCategory = true;
        StartCoroutine(btn_BackgroundForSideMenu());
        obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = true;
    }
    public void btn_Selected360Contents()
    {
        PlayerPrefs.SetString("SelectedCategory", "360Contents");
        if (obj_LiveTVMenu.activeInHierarchy)
        {
            obj_LiveTVMenu.SetActive(false);
        }
        Debug.Log("Current Mode : " + PlayerPrefs.GetString("SelectedCategory"));
        isChangedCategory = true;
        StartCoroutine(btn_BackgroundForSideMenu());
        obj_NGUIMainScrollView.GetComponent<UIScrollView>().enabled = true;
    }
    public void btn_HideSideNavigation()
    {
        StartCoroutine(btn_BackgroundForSideMenu());
    }
    #endregion

    /*
     * 아래는 메인메뉴
     * 
     */
    #region MainMenu
    public void btn_EventTriggerSetCateogry(bool isVRContents)
    {
        // Sets only the stored category and hides the live menu; unlike the side menu buttons, it
        // does not raise isChangedCategory.
        if (isVRContents)
        {
            PlayerPrefs.SetString("SelectedCategory", "360Contents");
        }
        else
        {
            PlayerPrefs.SetString("SelectedCategory", "2DVideo");
        }
        obj_LiveTVMenu.SetActive(false);
    }
    // Texture dont have !
    public void init_firstLoadingImage()
    {
        // Puts the bundled loading texture into every list slot before any download arrives.
        for (int a = 0; a < obj_ContentsList.Length; a++)
        {

            obj_ContentsList[a].GetComponent<UITexture>().mainTexture = Resources.Load("image-loadingEmpty", typeof(Texture)) as Texture;
        }
    }
    #endregion

    /* 
     * 여기까지
     * 아래는 사이드 네비게이션 이벤트 관련
     */
    #region SideNavigation Settings
    public GameObject main_MenuScrollViewRoot;
    public GameObject side_ScrollViewRoot;
    public GameObject[] main_MenuList_All;
    public GameObject[] side_MenuSelected_360;
    public GameObject[] side_MenuSelected_2D;

    public GameObject side_MenuSelected_Zenvaria;

    public GameObject widthCheckObj;
    public GameObject obj_Settings;
    public GameObject obj_DeviceChecker;

    //array 0: on, 1: off
    public GameObject[] obj_SettingStatusImges;

    public void show_CurrentChoicedMenu(int choiced_Num)
    {
        side_MenuSelected_Zenvaria.SetActive(false);
        // -1 and -2 only clear the side highlights and light a single entry: -2 the Zenvaria one,
        // -1 the first 2D one. They return before the main tabs are touched.
        if (choiced_Num == -1 || choiced_Num == -2)
        {
            for (int a = 0; a < side_MenuSelected_360.Length; a++)
            {
                side_MenuSelected_360[a].SetActive(false);
			}
            for (int b = 0; b < side_MenuSelected_2D.Length; b++)
            {
                side_MenuSelected_2D[b].SetActive(false);
            }
            if (choiced_Num == -2)
            {
                side_MenuSelected_Zenvaria.SetActive(true);
            }
            else
            {
                side_MenuSelected_2D[0].SetActive(true);
            }
			return;
        }

        // A non-negative choice resets every main tab to the off sprite and black text, then marks
        // the chosen tab on and blue. choiced_Num must be a valid index into main_MenuList_All.
        for (int a = 0; a < main_MenuList_All.Length; a++)
        {
            main_MenuList_All[a].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/Device_menu_off");
			main_MenuList_All[a].transform.Find("Text").GetComponent<Text>().color = Color.black;
		}
        main_MenuList_All[choiced_Num].GetComponent<Image>().overrideSprite = Resources.Load<Sprite>("CurruntSelectedMenuAndPage/Device_menu_on");
		main_MenuList_All[choiced_Num].transform.Find("Text").GetComponent<Text>().color = Color.blue;
		for (int a = 0; a < side_MenuSelected_360.Length; a++)
        {
            side_MenuSelected_360[a].SetActive(false);
        }
        for (int a = 0; a < side_MenuSelected_2D.Length; a++)
        {
            side_MenuSelected_2D[a].SetActive(false);
        }
        // The 2D side list is offset by one, because its entry 0 is the one lit for -1. Tab 0 in a
        // 2D category lights side_MenuSelected_2D[1], while in 360Contents it lights
        // side_MenuSelected_360[0].
        if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents"))
        {
            side_MenuSelected_360[choiced_Num].SetActive(true);
        }
        else
        {
            side_MenuSelected_2D[choiced_Num+1].SetActive(true);
        }

        StartCoroutine(setMenuListPosition(choiced_Num));
        side_ScrollViewRoot.transform.localPosition = new Vector2(side_ScrollViewRoot.transform.localPosition.x, 0);
	}

	/// <summary>
	/// Waits 0.1 s, then scrolls the tab bar. Tabs 0 to 2 leave x at 0, and later tabs move it left
	/// by 116 per index, so idx 4 gives x -464; y is kept.
	/// </summary>
	private IEnumerator setMenuListPosition(int idx)
    {
        yield return new WaitForSeconds(0.1f);
        if (idx < 3)
        {
            main_MenuScrollViewRoot.transform.localPosition = new Vector2(0,
																		main_MenuScrollViewRoot.transform.localPosition.y);
            yield break;
        }

        main_MenuScrollViewRoot.transform.localPosition = new Vector2(idx * -116,
																		main_MenuScrollViewRoot.transform.localPosition.y);
    }

    /// <summary>
    /// Refused while WVInitSDK is "false". Otherwise it shows the matching switch image and saves
    /// the choice in WVSdkUse, which Start reads on the next load.
    /// </summary>
    public void btn_settingsType(bool isOn = true)
    {
        if (PlayerPrefs.GetString("WVInitSDK").Equals("false"))
        {
            Debug.Log("Can't Change Status!");
            return;
        }
        if (isOn)
        {
            obj_SettingStatusImges[0].SetActive(true);
            obj_SettingStatusImges[1].SetActive(false);
            PlayerPrefs.SetString("WVSdkUse", "true");
        }
        else
        {
            obj_SettingStatusImges[0].SetActive(false);
            obj_SettingStatusImges[1].SetActive(true);
            PlayerPrefs.SetString("WVSdkUse", "false");
        }
    }
    /// <summary>
    /// Slides the side menu back to x 0 but leaves it active. It then shows settings when
    /// MotionSdkLib.mLoadingStatus is 1, else the device checker.
    /// </summary>
    public void btn_SideNaviSettings()
    {
        obj_SideNavigationMenu.transform.DOLocalMoveX(0f, 0.15f).SetEase(Ease.OutQuad);

        if (MotionSdkLib.mLoadingStatus == 1)
        {
            obj_DeviceChecker.SetActive(false);
            obj_Settings.SetActive(true);
        }
        else
        {
            obj_DeviceChecker.SetActive(true);
            obj_Settings.SetActive(false);
        }
	}
    /// <summary>
    /// Closes the side menu through btn_HideSideNavigation, whose coroutine re-enables the main
    /// scroll view when the slide ends.
    /// </summary>
    public void btn_ExitSettingPopup()
    {
        btn_HideSideNavigation();
    }
    #endregion
}
