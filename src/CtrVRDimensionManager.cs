/*
 * Switches one scene between Cardboard stereo viewing and flat, touch-driven viewing. Start
 * applies the saved VRMode preference to the settings canvas, reticle, head tracking and touch
 * rotation. It also hides the Widevantage button when either SDK preference says false.
 * btn_ModeChange flips the preference, applies the same setup for the other mode, toggles the
 * viewer's stereo flag and closes the settings panel if it is open. On Android, Escape returns to
 * the main scene named by AppMain.
 */
using com.calnetix.hvc.videoController;
using DG.Tweening;
using GoogleVR.Demos;
using UnityEngine;
using UnityEngine.SceneManagement;
using VRPlatform;
using widevantage;
using YoutubeUnity;


public class CtrVRDimensionManager : MonoBehaviour {
	//UI Canvas
	public GameObject obj_CameraViewPoint;
	public GameObject obj_Settings;
	/// <summary>
	/// Local transform of the settings canvas, captured in Start; btn_ModeChange writes it back
	/// when the canvas returns to world space, because overlay rendering drives the canvas
	/// transform itself.
	/// </summary>
	private Vector3 obj_SettingsPosition;
	private Vector3 obj_SettingsScale;
	private Quaternion obj_SettingsRotation;

	//VR Environment setting
	public GameObject obj_InitViewPoint;			//Operates angle setting when initialize, in VRMode
    public GameObject obj_mReticle;					//Reticle, only operate in VRMode

	//Control the camera angle in VR Mode
	public GvrHead mGvrHead;

	//Background
	public GameObject SphereBackground360;
    public GameObject obj_BtnWidevantage;
    

	// Use this for initialization
	void Start () {
		obj_SettingsPosition = obj_Settings.transform.localPosition;
		obj_SettingsScale = obj_Settings.transform.localScale;
		obj_SettingsRotation = obj_Settings.transform.localRotation;

        // An absent preference reads as empty and takes the VR branch here.
        if (PlayerPrefs.GetString("VRMode").Contains("false")) {
            obj_Settings.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;

            obj_InitViewPoint.SetActive(false);
            obj_mReticle.SetActive(false);

            mGvrHead.trackRotation = false;
            obj_CameraViewPoint.GetComponent<RotateWithTouchController> ().enabled = true;

        } else {
            obj_mReticle.SetActive(true);

            mGvrHead.trackRotation = true;
            obj_CameraViewPoint.GetComponent<RotateWithTouchController> ().enabled = false;

        }

        // Equals needs an exact "false", so a missing key leaves the button shown.
        if(PlayerPrefs.GetString("WVInitSdk").Equals("false") || PlayerPrefs.GetString("WVSdkUse").Equals("false")) {
            obj_BtnWidevantage.SetActive(false);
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

  
    public void btn_ModeChange(){
        Debug.Log("Clicked ChangeBtn!");

        if (PlayerPrefs.GetString ("VRMode").Contains ("true")) {
            PlayerPrefs.SetString("VRMode","false");
            obj_Settings.GetComponent<Canvas> ().renderMode = RenderMode.ScreenSpaceOverlay;

            obj_InitViewPoint.SetActive(false);
            obj_mReticle.SetActive(false);

            mGvrHead.trackRotation = false;
            obj_CameraViewPoint.GetComponent<RotateWithTouchController> ().enabled = true;
        } else {
            PlayerPrefs.SetString("VRMode","true");
            obj_Settings.GetComponent<Canvas> ().renderMode = RenderMode.WorldSpace;
            obj_Settings.transform.localPosition = obj_SettingsPosition;
            obj_Settings.transform.localScale = obj_SettingsScale;
            obj_Settings.transform.localRotation = obj_SettingsRotation;

            obj_InitViewPoint.SetActive(true);
            obj_mReticle.SetActive(true);

            // Camera rotation left over from touch dragging is cleared and the viewer recentered
            // before head tracking takes over again.
            obj_CameraViewPoint.transform.localRotation = Quaternion.identity;
            GvrViewer.Instance.Recenter();
            mGvrHead.trackRotation = true;
            obj_CameraViewPoint.GetComponent<RotateWithTouchController> ().enabled = false;

        }
		
		//Always change VR Mode
        GvrViewer.Instance.VRModeEnabled = !GvrViewer.Instance.VRModeEnabled;
		
		// An open settings panel is closed on every mode switch, and the Group_Settings mesh tint
		// goes back to opaque white.
		if (obj_Settings.activeInHierarchy){
			SphereBackground360.transform.Find ("Group_Settings").GetComponent<MeshRenderer> ().material.color = new Color(1,1,1,1);
			obj_Settings.SetActive(false);
		}
    }
}
