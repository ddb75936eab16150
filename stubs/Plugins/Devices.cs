// Plain stand-ins for the devices and their plug-ins: the Google VR viewer, head and touch
// rotation, the motion controller SDK, the phone's video player and share sheet, the headset movie
// player, the WebGL movie texture and the app's data paths. They keep the values that the scripts,
// the host or a test set.
using UnityEngine;

public class GvrViewer
{
	public static GvrViewer Instance { get; } = new GvrViewer();
	/// <summary>What the phone shows: printed when it changes.</summary>
	public bool VRModeEnabled
	{
		get;
		set { if (value != field) { Debug.Log("GvrViewer.VRModeEnabled " + value); } field = value; }
	}
	public int recenterCount { get; private set; }

	public void Recenter() { recenterCount++; }
}

public class GvrHead : MonoBehaviour
{
	public bool trackRotation = true;
}

namespace GoogleVR.Demos
{
	public class RotateWithTouchController : MonoBehaviour { }
}

public static class MotionSdkLib
{
	public static int mLoadingStatus;
	public static bool mIsConnected;
	public static bool landscapeLeft = true;
	public static float x, y;

	public static bool IsLandscapeLeftForVR() { return landscapeLeft; }
	public static float GetX() { return x; }
	public static float GetY() { return y; }
}

public class MediaPlayerCtrl : MonoBehaviour
{
	public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }

	public delegate void VideoFirstFrameReady();

	/// <summary>Set by the host: the duration in ms of the video at a URL.</summary>
	public static System.Func<string, int> DurationOf = url => 0;

	public string m_strFileName;
	public bool m_bLoop;
	public bool m_bAutoPlay = true;
	public float volume = 1;
	public string loaded;
	public event VideoFirstFrameReady OnVideoFirstFrameReady;
	private int position;

	void Start()
	{
		if (!string.IsNullOrEmpty(m_strFileName)) { Load(m_strFileName); }
	}

	/// <summary>An empty address can't be played: the player goes to ERROR.</summary>
	public void Load(string strFileName)
	{
		Debug.Log("MediaPlayerCtrl.Load " + strFileName);
		loaded = strFileName;
		state = string.IsNullOrEmpty(strFileName) ? MEDIAPLAYER_STATE.ERROR : MEDIAPLAYER_STATE.READY;
		position = 0;
		if (m_bAutoPlay) { Play(); }
	}

	public void Play()
	{
		if (state == MEDIAPLAYER_STATE.ERROR || state == MEDIAPLAYER_STATE.NOT_READY) { return; }
		bool first = state == MEDIAPLAYER_STATE.READY;
		state = MEDIAPLAYER_STATE.PLAYING;
		if (first) { OnVideoFirstFrameReady?.Invoke(); }
	}

	public void Pause()
	{
		if (state == MEDIAPLAYER_STATE.PLAYING) { state = MEDIAPLAYER_STATE.PAUSED; }
	}

	public void Stop()
	{
		if (state != MEDIAPLAYER_STATE.ERROR && state != MEDIAPLAYER_STATE.NOT_READY) { state = MEDIAPLAYER_STATE.STOPPED; }
	}

	public void UnLoad()
	{
		loaded = null;
		state = MEDIAPLAYER_STATE.NOT_READY;
	}

	public void SetVolume(float fVolume) { volume = fVolume; }

	public int GetDuration() { return loaded == null ? 0 : DurationOf(loaded); }

	public int GetSeekPosition() { return position; }

	public void SeekTo(int iSeek) { position = iSeek; }

	public MEDIAPLAYER_STATE GetCurrentState() { return state; }

	/// <summary>What the phone shows: printed when it changes.</summary>
	private MEDIAPLAYER_STATE state
	{
		get;
		set { if (value != field) { Debug.Log("MediaPlayerCtrl " + name + " " + value); } field = value; }
	} = MEDIAPLAYER_STATE.NOT_READY;

	void Update()
	{
		if (state == MEDIAPLAYER_STATE.PLAYING) { position += (int)(Time.deltaTime * 1000); }
	}
}

public class OVRMoviePlayer : MonoBehaviour
{
	public string movieName;
	public bool playing;

	public void Play() { playing = true; }
	public void Stop() { playing = false; }
}

public class WebGLMovieTexture
{
	public bool loop;
	public bool isReady { get { return false; } }

	public WebGLMovieTexture(string url) { }

	public void Play() { }
	public void Pause() { }
	public void Update() { }

	public static explicit operator Texture2D(WebGLMovieTexture t) { return new Texture2D(1, 1); }
}

public class AppData
{
	public static AppData Instance { get; } = new AppData();

	public string PathBaseForLocalFile() { return System.AppContext.BaseDirectory; }
}

public class GeneralShare
{
	public void shareText(string title, string text) { Debug.Log("Share: " + title + text); }
}
