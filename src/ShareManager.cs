/*
 * On Android or iPhone, shares the title and link stored in the ShareTitle and ShareURL
 * preferences through GeneralShare, one frame after the button press; other platforms only log a
 * message.
 */
using System.Collections;
using System.Text;
using UnityEngine;
using YoutubeUnity;
using DG.Tweening;

public class ShareManager : MonoBehaviour {
	private Texture2D _myScreenShot;

	void Start () {
	}

	void Update () {
	}

	//Button To Share the title and URL
	public void btn_Share(){
		if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer)) {
			StartCoroutine (ShareFunc ());
		} else {
			Debug.Log ("Can't share in Current Environment");
		}
	}

	//Share
	public IEnumerator ShareFunc(){
		yield return 0;
		GeneralShare generalShare = new GeneralShare ();
		string ShareText_Title = PlayerPrefs.GetString ("ShareTitle")+"\n";
		// A fixed closing line wrapped in "::" markers follows the link.
		string ShareText = PlayerPrefs.GetString ("ShareURL")
			+"\n:: "+"미리내미디어 VR뉴스룸의 세계로 초대합니다! "+" ::";
		generalShare.shareText (ShareText_Title, ShareText);
	}
}
