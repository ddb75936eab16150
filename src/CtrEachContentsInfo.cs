/*
 * Holds per-item content data that CtrDynamicBtnManager reads when the item is clicked.
 */
using UnityEngine;

public class CtrEachContentsInfo : MonoBehaviour {
    public string contents_Id;
    public string contents_ThumbnailsURL;
    public string contents_Title;
    public string contents_Description;
    public string is_videoOrPhoto;
    public string contents_ImageURL360;
    public string contents_FullURL;
    public string contents_Seq;
    public string contents_Date;
}
