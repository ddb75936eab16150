/*
 * Holds per-menu data; CtrDynamicBtnManager reads its menu_Id and isRSS_Video.
 */
using UnityEngine;

public class CtrEachMenuInfo : MonoBehaviour {
    public string selected_menu;

    public string menu_Id;
    public string menu_Title;
    
    public int max_PageCount;
    public int total_Count;

    public bool isRSS_Video;
}
