/*
 * Exit confirmation dialog: confirm closes it and opens the more URL, exit quits the application,
 * and cancel uses the base dialog.
 */
using UnityEngine;
using IceEngine.Patterns;

public class QuitDlg : ConfirmDlg {
	
	protected override void OnConfirm ()
	{
		Hide();
		Application.OpenURL(UnityFacade.instance.getMoreUrl());
	}
	
	protected void OnExit() { 
		Application.Quit();
	}
	
	public override void OnBtnClick ()
	{
		Facade.Instance.SendNotification (NOTIF.PLAY_SOUND, Global.AU_MAIN.click);
		
		switch(UICamera.lastHit.collider.gameObject.name) {
		case "confirmBtn":
			OnConfirm();
		break;
		case "cancelBtn":
			OnCancel();
		break;
		case "exitBtn":
			OnExit();
		break;
		case "moreBtn":
		// moreBtn only plays the click sound.
		break;
		}
		
	}
}
