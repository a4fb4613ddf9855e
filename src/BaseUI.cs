using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A screen. The screens on show are kept in the order shown, and back goes to the last one.
/// </summary>
public class BaseUI : MonoBehaviour {

	static List<BaseUI> showList = new List<BaseUI>();

	protected bool addShowList = true;

	public virtual void Show () {
		gameObject.SetActive(true);
		OnEnable();
	}

	public virtual void Hide () {
		gameObject.SetActive(false);
		OnDisable();
	}

	void OnEnable () {
		showList.Remove(this);
		if(addShowList) {
			showList.Add(this);
		}
	}

	void OnDisable () {
		showList.Remove(this);
	}

	public static void ClearShowList () {
		showList.Clear();
	}

	public static void OnBackCommand () {
		if(showList.Count > 0) {
			showList[showList.Count - 1]._OnBackCommand();
		}
	}

	protected virtual void _OnBackCommand () {
		Hide();
	}
}
