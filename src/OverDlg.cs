/*
 * Game-over popup that pauses the game, pays coins for the score gained, and first offers a revive
 * by ad before it reveals the score card and menu. HighScore and SubmitScore wrap two child
 * panels, and their active setters refresh the labels whenever a panel is shown. Submit slides the
 * score card out and the name form in, and HideSubmit reverses this. Commit saves the score under
 * the entered name to LocalDB.
 */
using UnityEngine;

using IceEngine.Patterns;

public class OverDlg : BasePopupUI {

	HighScore high;
	SubmitScore submit;
	
	Transform highScorePanel, overMenuPanel;
	
	int lastRunScore;
	
	Transform watchAdDlg;
	
	public override void Show ()
	{		
		Global.m_gamePause = true;
		
		transform.parent.gameObject.SetActive(true);
		
		gameObject.SetActive(true);
		background.SetActive(true);
		
		// Child lookups and wrappers are built on the first Show only, so later shows reuse them.
		if(highScorePanel == null) {
			highScorePanel = transform.Find("HighScorePanel");
			overMenuPanel = transform.Find("OverMenuPanel");
			watchAdDlg = transform.Find("WatchAdDlg");
			
			high = new HighScore(highScorePanel.Find("HighScore"));
			submit = new SubmitScore(highScorePanel.Find("SubmitScore"));
		}
		
		highScorePanel.gameObject.SetActive(false);
		overMenuPanel.gameObject.SetActive(false);
		// Each showing starts on the revive offer; cancelling it reveals the score and menu
		// panels.
		watchAdDlg.gameObject.SetActive(true);
		
		overMenuPanel.Find("Free").gameObject.SetActive(true);
		
		// Coins are one per 100 points gained since the last game over, e.g. score 2350 after 1000
		// gives 13. Any remainder below 100 is carried into the next payout of the same run; Menu,
		// Restart and back start the count again.
		int runScore = (GameUI.Instance.score - lastRunScore) / 100;
		lastRunScore += runScore * 100;
		if(runScore > 0) {
			GameUI.Instance.gold += runScore;
			LocalDB.gold += runScore;
		}
		
		// Puts the score card in place and the name form off screen before either panel is
		// revealed.
		HideSubmit();
		
		LocalDB.save();	
	}
	
	public void WatchAdDlgOnConfirm() {		
		
		// The callback closes this popup and sends WATCHAD_RESUME_GAME to resume play.
		Global.getFreeRevive(()=> {
			UnityFacade.instance.toast("You have got a life");
			Hide();
			Facade.Instance.SendNotification(NOTIF.WATCHAD_RESUME_GAME);
		});		
	}
	
	public void WatchAdDlgOnCancel() {		
		UnityFacade.instance.showInterstitial();
		highScorePanel.gameObject.SetActive(true);
		overMenuPanel.gameObject.SetActive(true);
		watchAdDlg.gameObject.SetActive(false);
		
		HideSubmit();
	}
	
	public override void Hide ()
	{
		base.Hide ();
	}

	protected override void _OnBackCommand ()
	{
		// Back first dismisses an open name form; otherwise it resets the coin count and returns
		// to the main menu.
		if(submit.active) {
			HideSubmit();
		}else {
			lastRunScore = 0;
			Facade.Instance.SendNotification (NOTIF.SHOW_MAIN);
		}
	}
	
	public bool IsShow() {
		return gameObject && gameObject.activeSelf;
	}
	
	void OnClick() {
		
		Facade.Instance.SendNotification (NOTIF.PLAY_SOUND, Global.AU_MAIN.click);
		
		GameObject go = UICamera.lastHit.collider.gameObject;
		switch (go.name) {
		case "Menu":
			lastRunScore = 0;
			Hide ();
			Facade.Instance.SendNotification (NOTIF.SHOW_SELECT_CAR);
			break;
		case "Restart":
			lastRunScore = 0;
			transform.gameObject.SetActive(false);
			Facade.Instance.SendNotification (NOTIF.RESTART_GAME);
			break;
		case "Submit":
			ShowSubmit();
			break;
		case "Yes":
			Commit();
			break;
		case "No":
			HideSubmit();
			break;
		case "Free":
			// After a grant the Free button deactivates itself, so free coins can be claimed at
			// most once per showing; Show reactivates it.
			Global.getFreeCoin(()=> {
					go.SetActive(false);
					LocalDB.gold += Global.FREE_COIN_NUM;
					LocalDB.save();
					
					GameUI.Instance.gold += Global.FREE_COIN_NUM;
					high.trans.FindChild("Gold").GetComponent<UILabel>().text = GameUI.Instance.gold.ToString();
						
					UnityFacade.instance.toast("You have got $" + Global.FREE_COIN_NUM + ".");	
			});
			break;
		case "Video":
			WatchAdDlgOnConfirm();
			break;
		}
	}
	
	// 输入优先.
	void OnStartEnter() {
		// Clears the placeholder text so typing starts in an empty field.
		submit.ClearEnterField();
	}
	
	void ShowSubmit() {
		submit.active = true;
		// The score card slides left past the screen edge and is deactivated on completion; the
		// form slides in 0.2 s later.
		Go.to(high.trans, 0.3f, new GoTweenConfig().localPosition(new Vector3(-Screen.width - 100, 0, 0)).setEaseType(GoEaseType.BackIn)).setOnCompleteHandler((c) => {
			high.active = false;
		});		
		Go.to(submit.trans, 0.3f, new GoTweenConfig().localPosition(Vector3.zero).setEaseType(GoEaseType.BackOut).setDelay(0.2f));
	}
	
	void HideSubmit() {
		high.active = true;
		Go.to(high.trans, 0.3f, new GoTweenConfig().localPosition(Vector3.zero).setEaseType(GoEaseType.BackOut).setDelay(0.2f));
		// The form exits right and is deactivated only when its tween ends, so submit.active stays
		// true for those 0.3 s.
		Go.to(submit.trans, 0.3f, new GoTweenConfig().localPosition(new Vector3(Screen.width + 100, 0, 0)).setEaseType(GoEaseType.BackIn)).setOnCompleteHandler((c) => {
			submit.active = false;
		});
	}
	
	void Commit() {
		HideSubmit();
		string name = submit.name;
		// Placeholder, empty or null names are stored under the default player name with the
		// current score.
		LocalDB.addScore((name == "ENTER NAME" || name == string.Empty || name == null) ? Global.DEFAULT_PLAYER_NAME : name , GameUI.Instance.score);
	}
	
}


class HighScore {
	
	public Transform trans;
	public HighScore(Transform trans) {
		this.trans = trans;
	}
	
	/// <summary>
	/// Virtual so SubmitScore can fill its own labels; setting true copies distance, score, time
	/// and gold from the game UI.
	/// </summary>
	public virtual bool active {
		get {return trans.gameObject.activeSelf;}
		set {
			trans.gameObject.SetActive(value);
			if(value) {
				GameUI ui = GameUI.Instance;
				trans.FindChild("Distance").GetComponent<UILabel>().text = ((int) Global.m_distance).ToString();
				trans.FindChild("Score").GetComponent<UILabel>().text = ui.score.ToString();
				trans.FindChild("Time").GetComponent<UILabel>().text = ui.timeStr;
				
				trans.FindChild("Gold").GetComponent<UILabel>().text = ui.gold.ToString();
			}
		}
	}
	
	public Vector3 position {
		get {return trans.position;}
		set {trans.position = value;}
	}
}

class SubmitScore : HighScore {
	
	public SubmitScore(Transform trans) : base(trans) {}
	
	/// <summary>
	/// Only the setter is overridden; the getter remains the base activeSelf check.
	/// </summary>
	public override bool active
	{
		set {
			trans.gameObject.SetActive(value);
			if(value) {
				trans.FindChild("YOUscore/Score").GetComponent<UILabel>().text = GameUI.Instance.score.ToString();
				trans.FindChild("EnterName").GetComponent<UIInput>().text = "ENTER NAME";
			}
		}
	}
	
	public void ClearEnterField() {
		trans.FindChild("EnterName").GetComponent<UIInput>().text = string.Empty;
	}
	
	public string name {
		get {return trans.FindChild("EnterName").GetComponent<UIInput>().text;}
	}
}
