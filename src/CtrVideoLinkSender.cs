using com.calnetix.hvc.videoController;
using UnityEngine;
using UnityEngine.SceneManagement;
using YoutubeUnity;

public class CtrVideoLinkSender : MonoBehaviour {


	// Use this for initialization
	void Awake () {
		// Hands the link chosen in the menu scene to this object's player as soon as the object
		// wakes.
		gameObject.GetComponent<MediaPlayerCtrl> ().m_strFileName = CtrVRMain.accessCalledVideoLink;
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
