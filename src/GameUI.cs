using UnityEngine;

/// <summary>
/// The game's panel; the game fills score and timeStr.
/// </summary>
public class GameUI : MonoBehaviour {

	public static GameUI Instance;

	public int score;
	public int gold;
	public string timeStr;

	void Awake () {
		Instance = this;
		gold = LocalDB.gold;
	}
}
