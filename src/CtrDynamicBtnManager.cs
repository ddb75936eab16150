/*
 * Handles clicks on generated menu and content items. Each handler reads the CtrEachMenuInfo or
 * CtrEachContentsInfo on its own object and copies the data into static properties of
 * CtrDeviceMain, CtrYoutubeAPIMananger and CtrVRMain, or into PlayerPrefs. The handlers only raise
 * CtrDeviceMain's flags; that class's Update does the view switching on the next frame. Views of
 * 360 content are also reported to the server.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
/*
 * image Url로 Contents 영상 주소 얻어오기. -> https://img.youtube.com/vi/{ "girh05vgqQQ" }/hqdefault.jpg
 * Video Title 얻어올 Open API는? https://developers.google.com/youtube/v3/code_samples/code_snippets 에서 필터 : android
 */
public class CtrDynamicBtnManager : MonoBehaviour {

    /// <summary>
    /// Stores the menu id and RSS flag for CtrYoutubeAPIMananger; the raised flag makes
    /// CtrDeviceMain reset its list.
    /// </summary>
    public void btn_SelectedCategory()
    {
        CtrDeviceMain.accessIsChangedCategory = true;
        CtrYoutubeAPIMananger.accessCurrentMenuLink = this.gameObject.GetComponent<CtrEachMenuInfo>().menu_Id;
        CtrYoutubeAPIMananger.accessIsRssVideoType = this.gameObject.GetComponent<CtrEachMenuInfo>().isRSS_Video;
    }
    public void btn_SelectedContents()
    {
        // Clicks are ignored while the side menu backdrop is showing.
        if (GameObject.Find("SideMenuGroup").transform.Find("Image_SideBackground").gameObject.activeInHierarchy)
        {
            return;
        }
        CtrDeviceMain.accessSelectedDetailName = this.gameObject.transform.Find("Texture").GetComponent<UITexture>().mainTexture.name;
        CtrDeviceMain.accessSelectedDetailName = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_ThumbnailsURL;
        CtrDeviceMain.accessSelectedDetailTitle = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Title;
        CtrDeviceMain.accessSelectedDetailDate = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Date;
        // Photo titles get the [포토] prefix.
        if (this.gameObject.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto.Equals("2"))
        {
            CtrDeviceMain.accessSelectedDetailTitle = "[포토]" + this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Title;
        }
        PlayerPrefs.SetString("Description", this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Description);
        CtrDeviceMain.accessSelectedDetailDescription = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Description;
        CtrDeviceMain.accessIsClickedDetail = true;

        // Views are counted only for the 360Contents category.
        if (PlayerPrefs.GetString("SelectedCategory").Contains("360Contents"))
        {
            StartCoroutine(addViewCount(this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Seq));
            CtrVRMain.accessCalledServerSeq = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Seq;
        }

        // Only an exact "2" counts as a photo. Photos return before the share and video
        // preferences are written, so those keep their previous values.
        if (this.gameObject.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto.Length == 1 && this.gameObject.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto.Contains("2"))
        {
            CtrVRMain.accessNativeVideoLink = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_ImageURL360;
            CtrVRMain.accessCalledPhotoLink = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_ImageURL360;
            CtrDeviceMain.accessIsVideoOrPhoto = "2";
            return;
        }
        CtrDeviceMain.accessIsVideoOrPhoto = "1";

        PlayerPrefs.SetString("ShareTitle", this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Title);
        PlayerPrefs.SetString("ShareURL", this.gameObject.GetComponent<CtrEachContentsInfo>().contents_FullURL);
        PlayerPrefs.SetString("VideoID", this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Id);

		Debug.Log("Selected VideoName : " + this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Id);
    }
    /// <summary>
    /// Called from inside the VR space and always counts a view. A type containing "1" sets the
    /// video link and stays in the scene; any other type sets the photo link and loads the 360
    /// photo scene at once.
    /// </summary>
    public void btn_Selected360Item_InVRSpace()
    {
        Debug.Log(this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Id);
        PlayerPrefs.SetString("Description", this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Description);
            StartCoroutine(addViewCount(this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Seq));
            CtrVRMain.accessCalledServerSeq = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Seq;
        
        if (this.gameObject.GetComponent<CtrEachContentsInfo>().is_videoOrPhoto.Contains("1"))
        {
            CtrVRMain.accessCalledVideoLink = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_Id;
        }
        else
        {
            CtrVRMain.accessCalledPhotoLink = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_ImageURL360;
            CtrVRMain.accessNativeVideoLink = this.gameObject.GetComponent<CtrEachContentsInfo>().contents_ImageURL360;
            SceneManager.LoadScene("03_Space_360Photo");
        }
	}
    /// <summary>
    /// Sends the seq to the server's addCnt.php endpoint and only logs the reply.
    /// </summary>
    private IEnumerator addViewCount(string seq)
    {
        string url = CtrYoutubeAPIMananger.accessServerRequestBasicURL + "addCnt.php?seq=";
        url += seq;
        Debug.Log("Call ViewSeqURL : " + url);
        WWW call = new WWW(url);
        yield return call;
        Debug.Log("Added ViewCount!");
        Debug.Log(call.text);
        call.Dispose();
    }
}
