/*
 * Help screen that returns to the main menu by sending SHOW_MAIN, from its backBtn click or from
 * the back command.
 */
using UnityEngine;
using IceEngine.Patterns;


public class HelpDlg : BaseUI {

	void OnClick () {
		Facade.Instance.SendNotification(NOTIF.PLAY_SOUND, Global.AU_MAIN.click);
		
		GameObject go = UICamera.lastHit.collider.gameObject;
		if(go.name.Equals("backBtn")) {
			Facade.Instance.SendNotification (NOTIF.SHOW_MAIN);
			Hide ();
		}		
	}
	
	protected override void _OnBackCommand () {
		base._OnBackCommand ();
		Facade.Instance.SendNotification (NOTIF.SHOW_MAIN);
	}
}
