using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using YoutubeUnity;
using YoutubeLight;

/// <summary>
/// Every control acts on one player. If video[0] is active it uses the 360 player, otherwise the 2D
/// player.
/// </summary>
public class CtrVideoManager : MonoBehaviour {

	//For 360 & 2D
	public GameObject[] video;
	public MediaPlayerCtrl scrMedia;		//Media Player Object for 360
	public MediaPlayerCtrl scrMedia_forDevice;		//Media Player Object for 2D

	//UI Components
	public GameObject text_EntireTime;
	public Slider mainScrollbar;
	public GameObject obj_BusyIndicator;
	public GameObject[] obj_PlayPause;

	//Pause and Play
	private bool isPlay;
	
	// Use this for initialization
	void Awake () {
		// Starts true, so the first press of btn_Play pauses.
		isPlay = true;
	}
	
	void Start () {
		mainScrollbar.onValueChanged.AddListener(delegate { ValueChangeCheck(); });

		//Invokes this Function when actually plays the video
		scrMedia.OnVideoFirstFrameReady += OnFirstFrameReady;
		scrMedia_forDevice.OnVideoFirstFrameReady += OnFirstFrameReady;
	}

	// Update is called once per frame
	void Update () {
		//Time
		if (text_EntireTime.GetComponent<Text> ().text == "0 : 0") {
			if (video [0].activeInHierarchy) {
				text_EntireTime.GetComponent<Text>().text = scrMedia.GetDuration().ToString();
				int player_EntireTime = scrMedia.GetDuration() / 1000;			//(Millisecond) So final will converted to second instead of milliseconds ( Devided by 1000 )
				int playerMin = player_EntireTime / 60;
				
				text_EntireTime.GetComponent<Text>().text = playerMin.ToString() + " : " + (player_EntireTime % 60).ToString();
			} else {
				text_EntireTime.GetComponent<Text>().text = scrMedia_forDevice.GetDuration().ToString();
				int player_EntireTime = scrMedia_forDevice.GetDuration() / 1000;			//(Millisecond) So final will converted to second instead of milliseconds ( Devided by 1000 )
				int playerMin = player_EntireTime / 60;
				
				text_EntireTime.GetComponent<Text>().text = playerMin.ToString() + " : " + (player_EntireTime % 60).ToString();
			}
		}
	}


	//Method : Button Events

	public void btn_Play(){
		isPlay = !isPlay;
		
		//play
		if (isPlay) {
			if (video [0].activeInHierarchy) {
				scrMedia.Play ();
			} else {
				scrMedia_forDevice.Play ();
			}

			//Changes to Pause Icon
			obj_PlayPause [0].SetActive (false);
			obj_PlayPause [1].SetActive (true);
		} else {
			//pause
			if (video [0].activeInHierarchy) {
				scrMedia.Pause ();
			} else {
				scrMedia_forDevice.Pause ();
			}

			//Changes to Play Icon
			obj_PlayPause [1].SetActive (false);
			obj_PlayPause [0].SetActive (true);
		}
	}

	public void btn_otherQualityVideoStart(){
		obj_BusyIndicator.SetActive (true);
		StartCoroutine(ChangeQuality ());
	}

	public void ValueChangeCheck() {
		if (video [0].activeInHierarchy) {
			scrMedia.SetVolume (mainScrollbar.value);
		} else {
			scrMedia_forDevice.SetVolume (mainScrollbar.value);
		}
	}

	public IEnumerator ChangeQuality(){

		//강제 stop 을 방지하기 위함
		yield return new WaitForEndOfFrame ();
		yield return new WaitForSeconds (1f);
		MediaPlayerCtrl player = video [0].activeInHierarchy ? scrMedia : scrMedia_forDevice;
		//구동중인 시간 저장
		int time = player.GetSeekPosition ();
		//화질변경으로 강제 스톱
		player.Stop ();
		player.UnLoad ();
		//화질 변경 후 로딩
		player.Load(YoutubeVideo.Instance.RequestVideo(
			CtrVRMain.accessNativeVideoLink, 360));
		// Once loaded, playback goes on from the saved time.
		while (player.GetCurrentState () == MediaPlayerCtrl.MEDIAPLAYER_STATE.NOT_READY) {
			yield return null;
		}
		player.SeekTo (time);
		obj_BusyIndicator.SetActive (false);
	}

	private void OnFirstFrameReady() {
		Debug.Log("OnFirstFrameReady");
	}
}
