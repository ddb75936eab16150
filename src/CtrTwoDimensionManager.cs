/*
 * Chooses Cardboard stereo or flat viewing when the scene starts, based on the saved VRMode
 * preference, and on Android sends the Escape (back) key to whichever main scene the AppMain
 * preference names.
 */
using com.calnetix.hvc.videoController;
using DG.Tweening;
using GoogleVR.Demos;
using UnityEngine;
using UnityEngine.SceneManagement;
using VRPlatform;
using widevantage;
using YoutubeUnity;

public class CtrTwoDimensionManager : MonoBehaviour {

	void Awake () {
	}

	// Use this for initialization
	void Start () {
		// A missing preference reads as an empty string, so stereo mode is the default here.
		if (PlayerPrefs.GetString("VRMode").Contains("false")) {
			changeVRtoDevice();
		} else {
			GvrViewer.Instance.VRModeEnabled = true;
		}
	}

	// Update is called once per frame
	void Update () {
		//Escape
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)){
				if (PlayerPrefs.GetString("AppMain").Contains("360Main")) {
					SceneManager.LoadScene("01_VRMain");
				} else {
					SceneManager.LoadScene("01_DeviceMain");
				}
			}
		}
	}

	public void changeVRtoDevice(){
		GvrViewer.Instance.VRModeEnabled = false;
	}
}
