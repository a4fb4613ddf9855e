/*
 * A popup with confirm and cancel buttons: OnBtnClick plays the click sound, then picks by the
 * name of UICamera.lastHit's object, and both handlers just hide it.
 */
using UnityEngine;
using IceEngine.Patterns;

public class ConfirmDlg : BasePopupUI {

	public virtual void ShowOn (GameObject parent) {
		Show();
	}

	protected virtual void OnConfirm () {
		Hide();
	}

	protected virtual void OnCancel () {
		Hide();
	}

	public virtual void OnBtnClick () {
		Facade.Instance.SendNotification(NOTIF.PLAY_SOUND, Global.AU_MAIN.click);

		string btn = UICamera.lastHit.collider.gameObject.name;
		if(btn == "confirmBtn") {
			OnConfirm();
		}else if(btn == "cancelBtn") {
			OnCancel();
		}
	}
}
