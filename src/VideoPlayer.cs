/*
 * Picks which video display to show and plays a URL through MediaPlayerCtrl, plus the OVR player
 * or a WebGL movie texture when their references are still set. Awake decides which display
 * references stay non-null, and later methods branch on those null checks. PlayVideo loads the
 * media player and starts it one second later. A WebGL texture starts in a coroutine once ready;
 * after that, Update advances it each frame until StopVideo clears the flag.
 */
using UnityEngine;
using System.Collections;

public class VideoPlayer : MonoBehaviour
{

    public OVRMoviePlayer ovrMoviePlayer;
    public MediaPlayerCtrl mediaPlayer;

    public GameObject ovrVideoDisplay;    
    public GameObject webGLDisplay;
	public GameObject EMTVideoDisplay;

    private bool playWebGLVideo;
    private WebGLMovieTexture webGLMovietex;    
    private Renderer webGLrenderer;

    void Awake()
    {
        webGLDisplay.SetActive(false);
        webGLDisplay = null;
        if (webGLDisplay != null)
        {
            webGLrenderer = webGLDisplay.GetComponent<Renderer>();
			EMTVideoDisplay.SetActive(false);
            ovrVideoDisplay.SetActive(false);
            ovrVideoDisplay = null;
        }
        else
        {
            // The OVR display is kept and shown only when the media player already reports ERROR;
            // otherwise it is hidden and nulled, so ShowDiplay, PlayVideo and StopVideo skip the
            // OVR path.
            if (mediaPlayer.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.ERROR)
            {
                EMTVideoDisplay.SetActive(false);
                ovrVideoDisplay.SetActive(true);
            }
            else
            {
                ovrVideoDisplay.SetActive(false);
                ovrVideoDisplay = null;
            }
        }
    }

    public void ShowDiplay(bool show)
    {        
        // On show, one display is activated in priority order WebGL, OVR, then EMT; on hide, every
        // display still referenced is deactivated.
        if (show)
        {
            if (webGLDisplay != null)
            {
                webGLDisplay.SetActive(true);
				EMTVideoDisplay.SetActive(false);                               
            }
            else {
                if (ovrVideoDisplay != null)
                {
                    ovrVideoDisplay.SetActive(true);
                }
                else
                {
					EMTVideoDisplay.SetActive(true);
                }
            }			
        }
        else
        {
            if (webGLDisplay != null)
            {
                webGLDisplay.SetActive(false);                
            }
			EMTVideoDisplay.SetActive(false);

            if (ovrVideoDisplay != null)
            {
                ovrVideoDisplay.SetActive(false);
            }
        }        
    }

    public void PlayVideo(string videoUrl)
    {        
		mediaPlayer.m_strFileName = videoUrl;
		mediaPlayer.Load(videoUrl);
		mediaPlayer.m_bLoop = true;
		// Play is deferred one second after Load; Invoke finds EMTVideoPlay by its name string, so
		// renaming that method stops playback without a compile error.
		Invoke ("EMTVideoPlay", 1f);
        if (ovrVideoDisplay != null)
        {
            ovrVideoDisplay.SetActive(true);
            ovrMoviePlayer.movieName = videoUrl;
            ovrMoviePlayer.Play();
        }

        if (webGLrenderer != null)
        {
            Debug.Log("webglVideo: " + AppData.Instance.PathBaseForLocalFile() + videoUrl);
            // The texture path is the local base path with videoUrl appended directly, with no
            // separator added.
            webGLMovietex = new WebGLMovieTexture(AppData.Instance.PathBaseForLocalFile() + videoUrl);            
            webGLrenderer.material.mainTexture = (Texture2D)webGLMovietex;
            webGLMovietex.loop = true;
            StartCoroutine("WebGLPlay");
        }
    }

	void EMTVideoPlay()
	{
		mediaPlayer.Play ();
	}

    /// <summary>
    /// If Webgl is used web video is synchronized with Coroutine.
    /// </summary>
    private IEnumerator WebGLPlay()
    {
        yield return null;
        if (webGLMovietex != null)
        {
            // Polls once per frame until the texture is ready; playWebGLVideo is set only
            // afterwards, so Update never touches a texture that is not playing.
            while (!webGLMovietex.isReady)
            {
                yield return null;
            }
            webGLMovietex.Play();
            playWebGLVideo = true;
        }
    }

    public void StopVideo()
    {
        if (mediaPlayer != null)
        {
            mediaPlayer.Stop();
        }
        if (ovrVideoDisplay != null)
        {
            ovrMoviePlayer.Stop();
        }
        if (webGLDisplay != null && webGLMovietex!=null)
        {
            webGLMovietex.Pause();
        }
        // Clearing the flag stops Update from advancing the WebGL texture.
        playWebGLVideo = false;
    }

    void Update()
    {
        if (playWebGLVideo)
        {
            webGLMovietex.Update();
        }
    }
}
