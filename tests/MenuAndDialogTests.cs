/*
 * Drives the scene built by Program through Program.Run event lines and checks the screens on
 * show, the notifications sent, the console log and LocalDB. The class registers itself as a
 * mediator, so each notification sent through the facade is appended to sent, while Console output
 * collects in log. The constructor tears down every live GameObject, resets the statics the scene
 * reads on start and builds it again, so Find<T>()[0] meets this test's objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using IceEngine.Patterns;
using UnityEngine;
using Xunit;

// Each screen's work, run through example/'s scene and events. The engine's state is static, so the
// tests run one at a time in this one class, each on a fresh scene with a data folder of its own.
public class MenuAndDialogTests : IMediator {

	const string URL = "http://more.test/games";
	List<int> sent = new List<int> ();
	StringWriter log = new StringWriter ();

	public MenuAndDialogTests () {
		// DestroyImmediate also takes each object's children and components off the live list that
		// FindObjectsOfTypeAll reads.
		foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject> ()) {
			UnityEngine.Object.DestroyImmediate (go);
		}
		// persistentDataPath follows UNITY_DATA_PATH, so LocalDB meets an empty folder with no
		// file saved by an earlier test.
		Environment.SetEnvironmentVariable ("UNITY_DATA_PATH", Directory.CreateTempSubdirectory ().FullName);
		Environment.SetEnvironmentVariable ("MORE_URL", URL);
		Global.instance = null;
		Global.m_gamePause = false;
		typeof (MainMenu).GetField ("firstEnter", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, true);
		// Output is caught before Build, since MainMenu's Start runs inside it and the entry test
		// looks for the menu music logged then.
		Console.SetOut (log);
		Facade.Instance.RegisterMediator (this);
		Program.Build ();
	}

	void IMediator.HandleNotification (int name, object body) {
		sent.Add (name);
	}

	static void Run (params string[] lines) {
		foreach (string line in lines) {
			Program.Run (line);
		}
	}

	static T Find<T> () where T : UnityEngine.Object {
		return Resources.FindObjectsOfTypeAll<T> ()[0];
	}

	static bool On<T> () where T : BaseUI {
		return Find<T> ().gameObject.activeSelf;
	}

	[Fact]
	public void GlobalStaysSingleAndMenuKeyGoesBack () {
		Global first = Global.instance;
		GameObject copy = new GameObject ("Global");
		copy.AddComponent<Global> ();
		// The implicit bool is false for a destroyed object, so this checks that the copy was
		// destroyed as it was added.
		Assert.False (copy);
		Assert.Same (first, Global.instance);

		// Keys go straight into Input.keysDown; the next frame's Update pass sees them and Frame
		// clears them afterwards.
		Input.keysDown.Add (KeyCode.Menu);
		Run ("frame");
		Assert.True (On<QuitDlg> ());
	}

	[Fact]
	public void MainMenuEntryShowsMenuFirstThenCarSelect () {
		Transform more = Find<MainMenu> ().transform.Find ("more");
		Assert.True (On<MainMenu> ());
		Assert.True (more.gameObject.activeSelf);
		Assert.Contains ("audio: play Sound/menuSound (loop)", log.ToString ());

		Environment.SetEnvironmentVariable ("MORE_URL", "abcde");
		Run ("enter");
		Assert.False (On<MainMenu> ());
		Assert.False (more.gameObject.activeSelf);
		Assert.Contains (NOTIF.SHOW_SELECT_CAR, sent);
	}

	[Fact]
	public void MainMenuAndHelpButtons () {
		sent.Clear ();
		Run ("click MainMenu more", "click MainMenu rate", "click MainMenu help");
		Assert.True (On<HelpDlg> ());
		Assert.False (On<MainMenu> ());
		Assert.Contains ("application: open " + URL, log.ToString ());

		Run ("click HelpDlg backBtn");
		Assert.True (On<MainMenu> ());
		Assert.False (On<HelpDlg> ());

		Run ("click MainMenu rank");
		// Click ignores a button that is not active in the hierarchy, so the menu is shown again
		// before play is clicked.
		Find<MainMenu> ().Show ();
		Run ("click MainMenu play");
		Assert.Equal (new[] {NOTIF.SHOW_RATE, NOTIF.SHOW_HELP, NOTIF.SHOW_MAIN, NOTIF.SHOW_RANK, NOTIF.SHOW_SELECT_CAR}, sent.Where (n => n != NOTIF.PLAY_SOUND));
		// The six clicks (more, rate, help, backBtn, rank, play) send one PLAY_SOUND each.
		Assert.Equal (6, sent.Count (n => n == NOTIF.PLAY_SOUND));
		Assert.False (On<MainMenu> ());
	}

	[Fact]
	public void BackGoesToTheScreenOnTop () {
		Run ("back");
		Assert.True (On<QuitDlg> ());
		Run ("back", "click MainMenu help", "back");
		Assert.True (On<MainMenu> ());
		Assert.False (On<HelpDlg> ());
		Assert.False (On<QuitDlg> ());

		Run ("click MainMenu play", "pause");
		sent.Clear ();
		Run ("back");
		Assert.Empty (sent);
		Assert.True (On<PauseDlg> ());

		Run ("click PauseDlg Continue", "gameover 0", "frame", "click OverDlg WatchAdDlg/Cancel", "frame", "click OverDlg HighScorePanel/HighScore/Submit", "back");
		Assert.DoesNotContain (NOTIF.SHOW_MAIN, sent);
		Run ("frame", "back");
		Assert.Contains (NOTIF.SHOW_MAIN, sent);
		Assert.True (On<MainMenu> ());
	}

	[Fact]
	public void QuitDialogButtons () {
		Run ("back", "click QuitDlg confirmBtn");
		Assert.False (On<QuitDlg> ());
		Assert.Contains ("application: open " + URL, log.ToString ());
		Run ("back", "click QuitDlg exitBtn");
		Assert.Contains ("application: quit", log.ToString ());
		Run ("click QuitDlg cancelBtn");
		Assert.False (On<QuitDlg> ());
	}

	[Fact]
	public void NotEnoughGoldNoticeCloses () {
		Run ("nogold");
		Assert.True (On<NotEnoughGoldDlg> ());
		Run ("click NotEnoughGoldDlg confirmBtn");
		Assert.False (On<NotEnoughGoldDlg> ());
	}

	[Fact]
	public void LoadingShowsWholePercent () {
		Run ("load scenes/scene1", "progress 0.456", "frame");
		// 0.456 is 45.6 percent, shown as 45%: the fraction is cut, not rounded to 46.
		Assert.Equal ("45%", Find<Loading> ().transform.Find ("Num").GetComponent<UILabel> ().text);
	}

	[Fact]
	public void PauseSlidesInAndUnpausesOnce () {
		LocalDB.soundOff = true;
		Transform cont = Find<PauseDlg> ().transform.Find ("Continue");
		Run ("pause");
		Assert.True (Global.m_gamePause);
		Assert.True (Find<SoundButton> ().soundOff);
		// Continue starts 1000 to the left; the one second of Frame(1) lands its tween at 0.
		Assert.Equal (-1000, cont.position.x);
		Run ("frame");
		Assert.Equal (0, cont.position.x);

		Run ("click PauseDlg Continue");
		Assert.False (Global.m_gamePause);
		Global.m_gamePause = true;
		Find<PauseDlg> ().Hide ();
		Assert.True (Global.m_gamePause);

		Run ("pause", "click PauseDlg Restart");
		Assert.Contains (NOTIF.RESTART_GAME, sent);
		Assert.False (On<PauseDlg> ());
	}

	[Fact]
	public void SoundButtonSilencesClicks () {
		Run ("pause", "click PauseDlg SoundBtn");
		Assert.True (LocalDB.soundOff);
		Assert.Contains ("audio: stop Sound/menuSound", log.ToString ());
		int clicks = log.ToString ().Split ("Sound/click").Length;
		Run ("click PauseDlg Continue");
		Assert.Equal (clicks, log.ToString ().Split ("Sound/click").Length);
		// Init reads the file back, so the choice was saved, not only held in memory.
		LocalDB.Init ();
		Assert.True (LocalDB.soundOff);
	}

	[Fact]
	public void GameOverPaysRevivesAndStoresNames () {
		Run ("gameover 1000", "frame", "gameover 2350");
		Assert.Equal (23, LocalDB.gold);
		Run ("frame", "click OverDlg WatchAdDlg/Cancel", "frame", "click OverDlg OverMenuPanel/Restart", "gameover 1100");
		Assert.Equal (34, LocalDB.gold);
		Run ("frame", "gameover 2400", "frame", "click OverDlg WatchAdDlg/Cancel", "frame", "click OverDlg OverMenuPanel/Free", "click OverDlg OverMenuPanel/Free");
		Assert.Equal (547, LocalDB.gold);
		Assert.Equal (547, GameUI.Instance.gold);

		string submit = "click OverDlg HighScorePanel/HighScore/Submit", yes = "click OverDlg HighScorePanel/SubmitScore/Yes";
		// The second entry has no typed name and the third an empty one (type with no argument
		// sets the text to string.Empty); both are stored as Player1. Equal scores keep their
		// order, as addScore inserts only before a lower score.
		Run (submit, "frame", "type Bob", yes, "frame", submit, "frame", yes, "frame", submit, "frame", "type", yes);
		Assert.Equal (new[] {"Bob", "Player1", "Player1"}, LocalDB.scores.Select (s => s.Key));
		Assert.All (LocalDB.scores, s => Assert.Equal (2400, s.Value));

		// The stub ad bridge runs the watched callback at once, so the reward follows the click
		// directly.
		Run ("gameover 2400", "click OverDlg WatchAdDlg/Video");
		Assert.False (On<OverDlg> ());
		Assert.Equal (NOTIF.WATCHAD_RESUME_GAME, sent.Last ());
	}

	[Fact]
	public void StoreKeepsGoldSoundAndBestScores () {
		LocalDB.gold = 7;
		LocalDB.soundOff = true;
		for (int i = 0; i <= Global.MAX_RANK_SIZE; i++) {
			// Scores arrive out of order and one more than the rank holds; addScore inserts each
			// before the first lower one, so 0, 8, 16, 3 give [0], [8, 0], [16, 8, 0], [16, 8, 3,
			// 0], and the add past the limit drops the lowest.
			LocalDB.addScore ("p" + i, i * 8 % 21);
		}
		// Zeroing gold in memory shows that entering the menu reloads it from the file.
		LocalDB.gold = 0;
		Run ("enter");
		Assert.Equal (7, LocalDB.gold);
		Assert.True (LocalDB.soundOff);
		Assert.Equal (Enumerable.Range (1, Global.MAX_RANK_SIZE).Reverse (), LocalDB.scores.Select (s => s.Value));
	}
}
