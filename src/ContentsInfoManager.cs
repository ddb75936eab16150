using System.Collections.Generic;

/// <summary>
/// Keeps the items of the list on screen, in the order they were added. CtrYoutubeAPIMananger
/// clears it on each reload and adds every item it shows.
/// </summary>
public class ContentsInfoManager {

	public class ContentsItem {
		public string id;
		public string title;
		public string content;
		public string type;
		public string imageURL360;
		public string seq;
	}

	private static ContentsInfoManager instance;

	public readonly List<ContentsItem> listItems = new List<ContentsItem>();

	public static ContentsInfoManager getInstance {
		get {
			if (instance == null) {
				instance = new ContentsInfoManager();
			}
			return instance;
		}
	}

	public void btn_ClearList() {
		listItems.Clear();
	}

	public void addListItem(string id, string title, string content, string type, string imageURL360, string seq) {
		listItems.Add(new ContentsItem { id = id, title = title, content = content, type = type, imageURL360 = imageURL360, seq = seq });
	}
}
