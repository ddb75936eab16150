using UnityEngine;

/// <summary>
/// Opening scene. Keeps the start position of the 2D main screen's detail rect, which
/// CtrDeviceMain records on its first visit and reuses on later ones.
/// </summary>
public class CtrOpenning : MonoBehaviour {

	private static Vector3 deviceMainDetailInitRect = Vector3.zero;

	public static Vector3 accessDeviceMainDetailInitRect {
		get { return deviceMainDetailInitRect; }
		set { deviceMainDetailInitRect = value; }
	}
}
