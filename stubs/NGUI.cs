// Stand-in for NGUI: the label, the input field and the camera's last hit; example/ does the clicking.
using UnityEngine;

public class UILabel : MonoBehaviour {
	string shown;

	public string text {
		get { return shown; }
		set {
			shown = value;
			Debug.Log ("label " + name + ": " + value);
		}
	}
}

public class UIInput : MonoBehaviour {
	public string text;
}

public static class UICamera {
	// The button last clicked.
	public static RaycastHit lastHit;
}
