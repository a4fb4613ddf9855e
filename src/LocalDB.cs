using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The player's store: gold, the sound choice and the best scores, best first, in one text file.
/// </summary>
public static class LocalDB {

	public static int gold;
	public static bool soundOff;
	public static List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();

	static string FilePath {
		get {return Path.Combine(Application.persistentDataPath, "LocalDB.txt");}
	}

	public static void Init () {
		gold = 0;
		soundOff = false;
		scores.Clear();
		if(!File.Exists(FilePath)) {
			return;
		}
		string[] lines = File.ReadAllLines(FilePath);
		gold = int.Parse(lines[0]);
		soundOff = bool.Parse(lines[1]);
		for(int i = 2; i < lines.Length; i++) {
			// A score line is the score, a tab, then the name.
			string[] s = lines[i].Split(new char[] {'\t'}, 2);
			scores.Add(new KeyValuePair<string, int>(s[1], int.Parse(s[0])));
		}
	}

	public static void save () {
		List<string> lines = new List<string> {gold.ToString(), soundOff.ToString()};
		foreach (var s in scores) {
			lines.Add(s.Value + "\t" + s.Key);
		}
		File.WriteAllLines(FilePath, lines);
	}

	public static void addScore (string name, int score) {
		int i = scores.FindIndex(s => s.Value < score);
		scores.Insert(i < 0 ? scores.Count : i, new KeyValuePair<string, int>(name, score));
		if(scores.Count > Global.MAX_RANK_SIZE) {
			scores.RemoveAt(Global.MAX_RANK_SIZE);
		}
		save();
	}
}
