// Stand-in for GoKit: a tween waits out its delay and duration, then jumps to its end position and
// runs its complete handlers. No easing; example/ advances the time through Go.update.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { BackIn, BackOut }

public class GoTweenConfig {
	internal Vector3 end;
	internal bool local;
	internal float delay;
	internal Action<AbstractGoTween> done;

	public GoTweenConfig position (Vector3 end) {
		this.end = end;
		return this;
	}

	public GoTweenConfig localPosition (Vector3 end) {
		local = true;
		return position (end);
	}

	public GoTweenConfig setEaseType (GoEaseType ease) {
		return this;
	}

	public GoTweenConfig setDelay (float delay) {
		this.delay = delay;
		return this;
	}

	public GoTweenConfig onComplete (Action<AbstractGoTween> done) {
		this.done += done;
		return this;
	}
}

public class AbstractGoTween {
	internal Transform target;
	internal float left;
	internal GoTweenConfig config;
}

public class GoTween : AbstractGoTween {
	/// <summary>
	/// The handler is added to the config's handlers, so any given through onComplete still run;
	/// GoKit's setOnCompleteHandler replaces the tween's handler instead.
	/// </summary>
	public void setOnCompleteHandler (Action<AbstractGoTween> done) {
		config.onComplete (done);
	}
}

public static class Go {
	static List<GoTween> tweens = new List<GoTween> ();

	public static GoTween to (Transform target, float duration, GoTweenConfig config) {
		GoTween tween = new GoTween { target = target, left = config.delay + duration, config = config };
		tweens.Add (tween);
		return tween;
	}

	public static void killAllTweensWithTarget (object target) {
		tweens.RemoveAll (t => t.target == target);
	}

	public static void update (float seconds) {
		foreach (GoTween t in tweens.ToArray ()) {
			t.left -= seconds;
			if(t.left > 0) {
				continue;
			}
			tweens.Remove (t);
			if(t.config.local) {
				t.target.localPosition = t.config.end;
			}else {
				t.target.position = t.config.end;
			}
			if(t.config.done != null) {
				t.config.done (t);
			}
		}
	}
}
