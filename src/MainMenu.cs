/*
 * Main menu that sets frame rate, screen sleep and background running on wake, registers the UI
 * mediator, and turns button clicks into facade notifications and ad banner calls. A static flag
 * makes the first Start show the menu. Any later Start of this scene goes straight to car
 * selection with a banner and an interstitial.
 */
using UnityEngine;

using IceEngine.Patterns;

public class MainMenu : BaseUI {	
	
	/// <summary>
	/// Static, so it keeps its value across scene reloads; only the first Start shows this menu.
	/// </summary>
	static bool firstEnter = true;
	void Awake () {
		Application.targetFrameRate = Global.FRAME_RATE;		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	
		Application.runInBackground = false;
	}
	// Use this for initialization
	void Start () {	
		
		LocalDB.Init();	
		
		ClearShowList();
				
		Facade.Instance.RegisterMediator(new UIMediator());		
				
		if(firstEnter) {
			firstEnter = false;
			Show();
		}else {
			
			Facade.Instance.SendNotification(NOTIF.SHOW_SELECT_CAR);
			
			UnityFacade.instance.showBanner(UnityFacade.BannerPos.Middle_Bottom);
			
			UnityFacade.instance.showInterstitial();

			Hide();
		}

		string res = UnityFacade.instance.getMoreUrl();
		// The more button appears only when the URL is non-null and longer than five characters.
		transform.Find("more").gameObject.SetActive(res != null && res.Length > 5);
		Facade.Instance.SendNotification(NOTIF.PLAY_MUSIC, Global.AU_MAIN.menuSound);
	}
		
	protected override void _OnBackCommand ()
	{
		Facade.Instance.SendNotification(NOTIF.SHOW_EXIT);
	}
	
	public override void Show ()
	{
		base.Show ();	
		// The banner is hidden while the menu is up; the play and help clicks show it again.
		UnityFacade.instance.hideBanner();
	}

	void OnClick () {
		
		IFacade f = Facade.Instance;		
		f.SendNotification(NOTIF.PLAY_SOUND, Global.AU_MAIN.click);	
		
		GameObject go = UICamera.lastHit.collider.gameObject;
		switch(go.name) {
		case "play":	
			f.SendNotification(NOTIF.SHOW_SELECT_CAR);
			UnityFacade.instance.showBanner(UnityFacade.BannerPos.Middle_Bottom);
			Hide();
			Debug.LogError("Time.realtimeSinceStartup: " + Time.realtimeSinceStartup);
			break;
		case "help":
			f.SendNotification(NOTIF.SHOW_HELP);	
			UnityFacade.instance.showBanner(UnityFacade.BannerPos.Middle_Bottom);
			Hide ();
			break;	
		case "more":
			Application.OpenURL(UnityFacade.instance.getMoreUrl());
			break;
		case "rank":	
			f.SendNotification(NOTIF.SHOW_RANK);
			UnityFacade.instance.hideBanner();
			Hide();
			break;
		case "rate":	
			f.SendNotification(NOTIF.SHOW_RATE, this.gameObject);
			break;			
		}
	}
	
}
