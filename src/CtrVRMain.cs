/*
 * Drives the main VR menu scene: it sets stereo or flat viewing from the VRMode preference,
 * records the chosen content category, turns the background with motion-sensor input and loads a
 * video scene once a stream link is ready. The static link fields outlive scene loads, so later
 * scenes read them through the access properties. Selecting a video stores the page link, then
 * either marks it ready at once (RSS items) or starts a background thread that resolves a stream
 * link and sets isReadyLink. Update, on the main thread, sees that flag, hides the busy indicator
 * and loads the scene kept in selectedViewMode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using com.calnetix.hvc.videoController;
using DG.Tweening;
using GoogleVR.Demos;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VRPlatform;
using YoutubeUnity;

public class CtrVRMain : MonoBehaviour {
	//Before Change Scene, UI Change is required this GameObject
	public GameObject obj_CameraViewPoint;
	public GameObject mBackground;
	public GameObject obj_CanvasGroup;
	
	//BusyIndicator
	public GameObject obj_busyIndicator;

	//Link related
	private static string nativeVideoLink;
	
	/// <summary>
	/// Holds the page link until getVideoLinkThreader replaces it with the resolved stream link;
	/// CtrVideoLinkSender hands this value to the media player in the next scene.
	/// </summary>
	private static string calledVideoLink;
	static private string calledPhotoLink;

	static private string calledServerSeq;

	static private int maxResolution;

	/// <summary>
	/// Written by the worker thread, then read and cleared by Update; Awake resets it so a flag
	/// left from an earlier visit does not trigger a scene load.
	/// </summary>
	static private bool isReadyLink;

	private string selectedViewMode;

	[Tooltip("Canvas UI of VR SmallButton")]
	public GameObject obj_Canvas2DVideo;
	[Tooltip("Canvas UI of VR BigButton")] 
	public GameObject obj_CanvasLiveAndWidevantage;
	
	#region Category
	//Contents List
	public GameObject obj_RootContentsList;
	public GameObject[] obj_ContentsList;
	#endregion

	#region VR

	//VR Environment setting
	public GameObject obj_mReticle;					//Reticle, only operate in VRMode

	//Control the camera angle in VR Mode
	public GvrHead mGvrHead;

	//Buttons
	public GameObject obj_BtnWidevantage;
	#endregion

	#region Calibration_Related_Components
	//VR Environment setting
	public GameObject obj_CalibPopup;				//Popup, only operate when motion sdk is disconnected
	public GameObject obj_ConnectText;				//Text, only operate when motion sdk is disconnected

	//Button
	public GameObject obj_ResetCalib;
	#endregion

	#region Calibration_Timer
	/// <summary>
	/// ResetPopup sets isResetCalibShown, and Update hides the reset calibration button once timer
	/// passes waitingTime seconds.
	/// </summary>
	private float timer = 0.0f;
	private bool isResetCalibShown = false;

	//인식 시간 ( 1 초 )
	private float pTime = 0.0f;
	private int waitingTime = 1;

	#endregion
	
	void Awake () {
		isReadyLink = false;
		
		selectedViewMode = string.Empty;

		// A missing preference does not contain "true", so flat mode is the default here.
		if (PlayerPrefs.GetString("VRMode").Contains("true")) {
			GvrViewer.Instance.VRModeEnabled = true;
            GvrViewer.Instance.Recenter();
            obj_mReticle.SetActive(true);

            obj_CameraViewPoint.GetComponent<RotateWithTouchController> ().enabled = false;
		} else {
			// Stereo mode is switched on for the recenter and only then turned off, so the
			// recenter runs with stereo mode active before flat mode applies.
			GvrViewer.Instance.VRModeEnabled = true;
            GvrViewer.Instance.Recenter();
            GvrViewer.Instance.VRModeEnabled = false;
            obj_mReticle.SetActive(false);

            obj_CameraViewPoint.GetComponent<RotateWithTouchController> ().enabled = true;
		}

		// Both video canvases appear only in the 360 category.
		if (!PlayerPrefs.GetString ("SelectedCategory").Contains ("360Contents")) {
			obj_Canvas2DVideo.SetActive(false);
			obj_CanvasLiveAndWidevantage.SetActive(false);
		}

		ContentsInfoManager.getInstance.btn_ClearList ();


        if (PlayerPrefs.GetString("WVInitSdk").Equals("false") || PlayerPrefs.GetString("WVSdkUse").Equals("false")) {
            obj_BtnWidevantage.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {

		if (isResetCalibShown) {
			timer += Time.deltaTime;
			Debug.Log(timer);
			// waitingTime is 1, so at 60 frames per second the button hides after about 61 frames,
			// once the summed deltaTime first exceeds one second.
			if (timer > waitingTime) {
				obj_ResetCalib.SetActive(false);
				timer = 0;
				isResetCalibShown = false;
			}
		}

        //Escape
        if (Application.platform == RuntimePlatform.Android) {
            if (Input.GetKeyDown(KeyCode.Escape)){
                Application.Quit();
            }
        }

		#region Motion_Sensor
		if(MotionSdkLib.mIsConnected) {
			
			Debug.Log("Testing value : "+MotionSdkLib.GetX().ToString()+", "+MotionSdkLib.GetY().ToString());
			// The sensor reports unit steps: (-1, 0) turns left and (1, 0) turns right. Zero on
			// both axes is idle, and any other pair is ignored.
			if(Mathf.Abs(MotionSdkLib.GetX()) == 0 && Mathf.Abs(MotionSdkLib.GetY()) == 0) {
				// no motion sensor event
			} else {
				// gets used motion sensor event
				if(MotionSdkLib.GetX() == -1 && MotionSdkLib.GetY() == 0) {
					turn_Left();
				} else if(MotionSdkLib.GetX() == 1 && MotionSdkLib.GetY() == 0) {
					turn_Right();
				}
			}
			
		}
		#endregion

		//Link Setting
		if (isReadyLink) {
			// Cleared before the coroutine starts, so the scene load is queued only once.
			isReadyLink = !isReadyLink;

			obj_busyIndicator.SetActive(false);
			StartCoroutine(fadeAndGotoNextScene(selectedViewMode));
		}
	}
	
	public void btn_Home(){
		PlayerPrefs.SetString ("SelectedCategory", "360Contents");
		SceneManager.LoadScene ("01_VRMain");
	}
	
	public void btn_360CategoryMenu(){
		PlayerPrefs.SetString ("SelectedCategory", "360Contents");
	}
	
	public void btn_2DCategoryMenu(){
		PlayerPrefs.SetString ("SelectedCategory", "2DVideo");
		StartCoroutine(disapperOtherCanvas());
	}
	
	public void btn_LiveCategoryMenu(){
		PlayerPrefs.SetString ("SelectedCategory", "LiveTV");
		StartCoroutine(disapperOtherCanvas());
	}
	
	public void btn_WidevantageTVCategoryMenu(){
		PlayerPrefs.SetString ("SelectedCategory", "WidevantageTV");
		StartCoroutine(disapperOtherCanvas());
	}
	
	/// <summary>
	/// After two seconds, the background rotation built up by sensor turns is undone and both video
	/// canvases are hidden.
	/// </summary>
	public IEnumerator disapperOtherCanvas(){
		yield return new WaitForSeconds (2f);

		mBackground.transform.localRotation = Quaternion.identity;
		
		//Resetting the Canvas & Background
		obj_Canvas2DVideo.SetActive (false);
		obj_CanvasLiveAndWidevantage.SetActive (false);
	}

	public void btn_2DVideo(){
		
		// 2D playback only runs outside the 360 category; btn_3DVideo checks the opposite, so at
		// most one of the two acts for a given category.
		if (PlayerPrefs.GetString ("SelectedCategory").Contains ("360Contents")) {
			return;
		}

		// The indicator stays on while a lookup runs. A second lookup would resolve the stream
		// link that the first one stored, so the press is ignored until then.
		if (obj_busyIndicator.activeSelf) {
			return;
		}

		obj_busyIndicator.SetActive(true);

		selectedViewMode = "03_Space_2DVideo";

		// RSS items skip the lookup: the stored link is used as is, and Update loads the scene on
		// its next frame.
		if (CtrYoutubeAPIMananger.accessIsRssVideoType) {
			isReadyLink = true;
			nativeVideoLink = calledVideoLink;
		} else {
			nativeVideoLink = calledVideoLink;
			PlayerPrefs.SetString ("youtubeBasicVideoURL", calledVideoLink);

			// The lookup runs off the main thread and reports back only through the static fields
			// and isReadyLink.
			ThreadStart td = getVideoLinkThreader;
			Thread th = new Thread(td);
			th.Start();
		}
	}

	public void btn_3DVideo(){

		if (!PlayerPrefs.GetString ("SelectedCategory").Contains ("360Contents")) {
						return;
				} 

		if (obj_busyIndicator.activeSelf) {
			return;
		}

		obj_busyIndicator.SetActive(true);

		selectedViewMode = "03_Space_360Video";
		
		Debug.Log ("Called Video Link : " + calledVideoLink);
		nativeVideoLink = calledVideoLink;
		PlayerPrefs.SetString ("youtubeBasicVideoURL", calledVideoLink);
		
		ThreadStart td = getVideoLinkThreader;
		Thread th = new Thread(td);
		th.Start();
	}

	public void getVideoLinkThreader(){
        // 720해상도, 360해상도 사용가능여부 체크
        if (YoutubeVideo.Instance.RequestVideoQuality(calledVideoLink, 720)) {
            CtrVRMain.accessMaxResolution = 720;
        } else {
            CtrVRMain.accessMaxResolution = 360;
        }

        // The page link is kept in nativeVideoLink before calledVideoLink is overwritten, so
        // CtrVideoManager can later ask for the same video at 360.
        CtrVRMain.accessNativeVideoLink = calledVideoLink;
		calledVideoLink = YoutubeVideo.Instance.RequestVideo (calledVideoLink, 720);

		Debug.Log ("Got it!");

		isReadyLink = true;
	}

	public IEnumerator fadeAndGotoNextScene(string sceneName) {

		yield return new WaitForEndOfFrame();
		SceneManager.LoadScene(sceneName);
	}

	public static string accessCalledServerSeq{
		set{
			calledServerSeq = value;
		}
		get{
			return calledServerSeq;
		}
	}

	public static string accessNativeVideoLink{
		set{
			nativeVideoLink = value;
		}
		get{
			return nativeVideoLink;
		}
	}

	public static string accessCalledVideoLink{
		set{
			calledVideoLink = value;
		}
		get{
			return calledVideoLink;
		}
	}

	public static string accessCalledPhotoLink{
		set{
			calledPhotoLink = value;
		}
		get{
			return calledPhotoLink;
		}
	}

	public static int accessMaxResolution{
		set {
			maxResolution = value;
		}
		get{
			return maxResolution;
		}
	}

	/// <summary>
	/// Toggles stereo mode and stores the new mode; returning to VR clears touch rotation and
	/// recenters before head tracking resumes.
	/// </summary>
	public void btn_ModeChange(){
		GvrViewer.Instance.VRModeEnabled = !GvrViewer.Instance.VRModeEnabled;

		if (PlayerPrefs.GetString ("VRMode").Contains ("true")) {
			PlayerPrefs.SetString("VRMode","false");

			obj_mReticle.SetActive(false);

			mGvrHead.trackRotation = false;
			obj_CameraViewPoint.GetComponent<RotateWithTouchController> ().enabled = true;
		} else {
			PlayerPrefs.SetString("VRMode","true");

			obj_mReticle.SetActive(true);

			obj_CameraViewPoint.transform.localRotation = Quaternion.identity;
			GvrViewer.Instance.Recenter();
			mGvrHead.trackRotation = true;
			obj_CameraViewPoint.GetComponent<RotateWithTouchController> ().enabled = false;
		}
	}


	public void turn_Left(){
		// Each frame with a left reading turns the background and canvas group together by 0.8
		// degrees about world up; turn_Right uses the opposite axis, so the two stay aligned.
		mBackground.transform.Rotate(Vector3.up * 0.8f, Space.World);
		obj_CanvasGroup.transform.Rotate(Vector3.up * 0.8f, Space.World);
	}

	public void turn_Right(){
		mBackground.transform.Rotate(Vector3.down * 0.8f, Space.World);
		obj_CanvasGroup.transform.Rotate(Vector3.down * 0.8f, Space.World);
	}

	#region Rotate_Contents_UsingList
	
	public void rotate_RootContentsList(int type){
		// Paging is ignored unless the API manager reports that another page is being requested.
		if (!CtrYoutubeAPIMananger.accessIsRequestOtherPage) {
			return;
		}

		// Each tile is reset to the loading sprite with an empty title before the spin.
		for (int i = 0; i < obj_ContentsList.Length; i++) {
			obj_ContentsList[i].GetComponent<Image>().sprite = Resources.Load("image-loadingEmpty", typeof(Sprite)) as Sprite;

			GameObject title = obj_ContentsList[i].transform.Find("Text").gameObject;
			title.GetComponent<Text>().text = string.Empty;
		}
		// A full turn in one second ends at the starting angle. Type 1 spins one way and any other
		// value spins the other, with FastBeyond360 keeping the whole 360 degrees.
		if (type == 1) {
			obj_RootContentsList.transform.DORotate(new Vector3(0, -360f, 0), 1, RotateMode.FastBeyond360);
		} else {
			obj_RootContentsList.transform.DORotate(new Vector3(0, 360f, 0), 1, RotateMode.FastBeyond360);
		}
	}
	#endregion

	public IEnumerator rotate_AnimationForSideBtn (){
		
		obj_Canvas2DVideo.SetActive (false);
		obj_CanvasLiveAndWidevantage.SetActive (false);
		
		yield return new WaitForSeconds (1f);

		obj_Canvas2DVideo.SetActive (true);
		obj_CanvasLiveAndWidevantage.SetActive (true);
	}

	public void ResetPopup() {
		isResetCalibShown = true;
		obj_ResetCalib.SetActive(true);
	}
}
