// The engine's part: builds the menu scene, runs its frames and passes on the clicks and keys and
// what the game itself would do, read from standard input one event a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using IceEngine.Utils;

public static class Program {

	static readonly Type[] screens = {typeof(MainMenu), typeof(HelpDlg), typeof(QuitDlg), typeof(NotEnoughGoldDlg), typeof(PauseDlg), typeof(OverDlg), typeof(Loading)};

	static readonly string[] buttons = {
		"MainMenu/play", "MainMenu/help", "MainMenu/more", "MainMenu/rank", "MainMenu/rate", "HelpDlg/backBtn",
		"QuitDlg/confirmBtn", "QuitDlg/cancelBtn", "QuitDlg/exitBtn", "QuitDlg/moreBtn",
		"NotEnoughGoldDlg/confirmBtn", "NotEnoughGoldDlg/cancelBtn",
		"PauseDlg/Continue", "PauseDlg/Menu", "PauseDlg/Restart", "PauseDlg/SoundBtn",
		"OverDlg/HighScorePanel/HighScore/Submit", "OverDlg/HighScorePanel/SubmitScore/Yes", "OverDlg/HighScorePanel/SubmitScore/No",
		"OverDlg/OverMenuPanel/Free", "OverDlg/OverMenuPanel/Menu", "OverDlg/OverMenuPanel/Restart",
		"OverDlg/WatchAdDlg/Video", "OverDlg/WatchAdDlg/Cancel"
	};

	static readonly string[] labels = {
		"OverDlg/HighScorePanel/HighScore/Distance", "OverDlg/HighScorePanel/HighScore/Score", "OverDlg/HighScorePanel/HighScore/Time",
		"OverDlg/HighScorePanel/HighScore/Gold", "OverDlg/HighScorePanel/SubmitScore/YOUscore/Score", "Loading/Num"
	};

	static void Main () {
		Build();
		string line;
		while((line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	/// <summary>
	/// Builds the scene with only the main menu active, runs MainMenu's Start, then adds the game's panel.
	/// </summary>
	public static void Build () {
		new GameObject("Global").AddComponent<Global>();
		Transform root = new GameObject("UI Root").transform;
		GameObject background = Node(root, "Background");
		background.SetActive(false);
		foreach (string b in buttons) {
			Node(root, b).AddComponent<Collider>();
		}
		foreach (string l in labels) {
			Node(root, l).AddComponent<UILabel>();
		}
		Node(root, "OverDlg/HighScorePanel/SubmitScore/EnterName").AddComponent<UIInput>();
		Node(root, "PauseDlg/SoundBtn").AddComponent<SoundButton>();
		foreach (Type t in screens) {
			GameObject go = Node(root, t.Name);
			go.SetActive(t == typeof(MainMenu));
			BasePopupUI popup = go.AddComponent(t) as BasePopupUI;
			if(popup) {
				popup.background = background;
			}
		}
		PauseDlg pause = Find<PauseDlg>();
		pause.btns = new[] {"Continue", "Menu", "Restart"}.Select(b => pause.transform.Find(b)).ToList();
		Find<MainMenu>().Call("Start");
		new GameObject("GameUI").AddComponent<GameUI>();
	}

	/// <summary>
	/// Runs one event, then prints the screens on show, the gold and the best score.
	/// </summary>
	public static void Run (string line) {
		string[] w = line.Trim().Split(new[] {' '}, 2);
		string arg = w.Length > 1 ? w[1] : string.Empty;
		switch(w[0]) {
		case "click":
			Click(arg.Split(' ')[0], arg.Split(' ')[1]);
			break;
		case "back":
			Input.keysDown.Add(KeyCode.Escape);
			Frame(0);
			break;
		case "frame":
			Frame(1);
			break;
		case "enter":
			Find<MainMenu>().Call("Start");
			break;
		case "gameover":
			GameUI.Instance.score = int.Parse(arg);
			Find<OverDlg>().Show();
			break;
		case "pause":
			Find<PauseDlg>().Show();
			break;
		case "nogold":
			Find<NotEnoughGoldDlg>().ShowOn(Find<MainMenu>().gameObject);
			break;
		case "load":
			Find<Loading>().Load(arg);
			break;
		case "progress":
			AsyncUtil.async.progress = float.Parse(arg, CultureInfo.InvariantCulture);
			break;
		case "type":
			// Selecting the field clears it, then the name is typed.
			Find<OverDlg>().Call("OnStartEnter");
			Find<OverDlg>().transform.Find("HighScorePanel/SubmitScore/EnterName").GetComponent<UIInput>().text = arg;
			break;
		}
		var shown = Resources.FindObjectsOfTypeAll<BaseUI>().Where(s => s.gameObject.activeSelf).Select(s => s.name);
		string best = LocalDB.scores.Count > 0 ? "; best " + LocalDB.scores[0].Key + " " + LocalDB.scores[0].Value : "";
		Console.WriteLine("> on show: " + string.Join(", ", shown) + (Global.m_gamePause ? " (paused)" : "") + "; gold " + LocalDB.gold + best);
	}

	// NGUI's part: a click reaches only a button on show. The sound button takes its own click; the
	// ad dialog's Cancel calls the game-over screen's WatchAdDlgOnCancel.
	static void Click (string screen, string button) {
		BaseUI s = Resources.FindObjectsOfTypeAll<BaseUI>().First(u => u.name == screen);
		GameObject b = s.transform.Find(button).gameObject;
		if(!b.activeInHierarchy) {
			return;
		}
		UICamera.lastHit = new RaycastHit {collider = b.GetComponent<Collider>()};
		if(b.GetComponent<SoundButton>()) {
			b.SendMessage("OnClick");
		}else {
			s.Call(button == "WatchAdDlg/Cancel" ? "WatchAdDlgOnCancel" : s is ConfirmDlg ? "OnBtnClick" : "OnClick");
		}
	}

	// One frame: the tweens advance, then the active behaviours' Update runs, with the keys marked down.
	static void Frame (float seconds) {
		Go.update(seconds);
		foreach (Behaviour b in Resources.FindObjectsOfTypeAll<Behaviour>()) {
			if(b.enabled && b.gameObject.activeSelf) {
				b.Call("Update");
			}
		}
		Input.keysDown.Clear();
	}

	static T Find<T> () where T : UnityEngine.Object {
		return Resources.FindObjectsOfTypeAll<T>()[0];
	}

	static GameObject Node (Transform parent, string path) {
		foreach (string name in path.Split('/')) {
			Transform next = parent.Find(name) ?? new GameObject(name).transform;
			next.parent = parent;
			parent = next;
		}
		return parent.gameObject;
	}
}
