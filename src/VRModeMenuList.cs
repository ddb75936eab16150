/// <summary>
/// Plain holder for one menu entry: its selected menu, id, title, page count, item count and
/// RSS-video flag, all set by the constructor and left public and writable.
/// </summary>
public class VRModeMenuList{
	public string selected_menu = string.Empty;
	public string menu_Id = string.Empty;
	public string menu_Title = string.Empty;
	public int max_PageCount = 0;
	public int total_Count = 0;
	public bool isRSS_Video;
	
	public VRModeMenuList(string pSelected_menu, string pMenu_Id, string pMenu_Title, int pMax_PageCount, int pTotal_Count, bool pIsRSS_Video){
		this.selected_menu = pSelected_menu;
		this.menu_Id = pMenu_Id;
		this.menu_Title = pMenu_Title;
		this.max_PageCount = pMax_PageCount;
		this.total_Count = pTotal_Count;
		this.isRSS_Video = pIsRSS_Video;
	}
}
