/*
 * Pause popup that freezes the game through Global.m_gamePause and animates its buttons in from
 * the left, staggered by index. The buttons' original positions are captured on the first Show and
 * used as tween targets every time after.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using IceEngine.Patterns;


public class PauseDlg : BasePopupUI {
		
	public List<Transform> btns;
	
	List<Vector3> originPositions;
	
	void Awake () {	
		enabled = false;
		addShowList = false;
	}
	
	public override void Show ()
	{
		Global.m_gamePause = true;
		if(originPositions == null) {
			originPositions = new List<Vector3>();
			foreach (var item in btns) {
				originPositions.Add(item.position);
			}		
		}	
		
		int i = 0;
		foreach (var item in btns) {
			Go.killAllTweensWithTarget(item);
			Vector3 pos = originPositions[i];
			// Button i starts 1000 + 500·i units to the left, e.g. i = 2 at 2000, and takes 0.3 +
			// 0.1·i seconds to return, so later buttons travel further and take longer.
			pos.x -= (1000) + 500 * i;			
			item.position = pos;
			Go.to(item, 0.3f + 0.1f * i, new GoTweenConfig().position(originPositions[i]));
			i++;
		}
		
		
		base.Show();
		
		transform.FindChild("SoundBtn").GetComponent<SoundButton>().soundOff = LocalDB.soundOff;
	}
	
	public bool IsShow() {
		return gameObject && gameObject.activeSelf;
	}
	
	public override void Hide ()
	{
		// Hides itself and the sibling Background and unpauses, but only while it is active.
		if(gameObject.active) {
			gameObject.SetActive (false);
			transform.parent.FindChild("Background").gameObject.SetActive (false);
			Global.m_gamePause = false;
		}
	}
	
	/// <summary>
	/// Empty override, so the back command does nothing while the game is paused.
	/// </summary>
	protected override void _OnBackCommand ()
	{
	}
	
	IEnumerator _Hide() {
		int i = 0;
		foreach (var item in btns) {
			Vector3 pos = originPositions[i];
			pos.x -= (1000);
			// Only the last button's tween deactivates the popup; the tweens are started 0.1 s
			// apart.
			if(i == btns.Count - 1) {
				Go.to(item, 0.2f, new GoTweenConfig().position(pos).onComplete((c)=> {
					gameObject.SetActive(false);
					transform.parent.FindChild("Background").gameObject.SetActive (false);
					
				}));
			}else {
				Go.to(item, 0.2f, new GoTweenConfig().position(pos));
			}						
			yield return new WaitForSeconds(0.1f);
			i++;
		}
		
		Global.m_gamePause = false;
	}
	
	void OnClick() {
		IFacade f = Facade.Instance;
		f.SendNotification(NOTIF.PLAY_SOUND, Global.AU_MAIN.click);	
		
		GameObject go = UICamera.lastHit.collider.gameObject;
		switch(go.name) {
		case "Continue":
			Hide();
			break;
		case "Menu":
			Hide();
			Facade.Instance.SendNotification(NOTIF.SHOW_SELECT_CAR);
			break;
		case "Restart":	
			Hide ();
			f.SendNotification(NOTIF.RESTART_GAME);
			break;
		}
	}
}
