// Stand-in for the NGUI plug-in: the scroll view, scroll bar, texture and label widgets as plain
// values, and NGUITools.AddChild, which instantiates a prefab under a parent.
using UnityEngine;

public class UIScrollView : MonoBehaviour { }

public class UIScrollBar : MonoBehaviour
{
	public float value;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;

	/// <summary>Nothing is drawn here, so there is nothing to redraw.</summary>
	public void Invalidate(bool includeChildren) { }
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go;
	}
}
