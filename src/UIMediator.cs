/*
 * Turns facade notifications into screen and sound actions: each show case shows the first live
 * screen of its type, and sounds go through two audio sources on one GameObject, the second
 * looping for music. Both play cases check LocalDB.soundOff when they run.
 */
using UnityEngine;
using IceEngine.Patterns;

/// <summary>
/// Opens the menu screens and plays the sounds that the scripts ask for.
/// </summary>
public class UIMediator : IMediator {

	AudioSource sound, music;

	public UIMediator () {
		GameObject go = new GameObject("UIMediator");
		sound = go.AddComponent<AudioSource>();
		music = go.AddComponent<AudioSource>();
		music.loop = true;
	}

	public void HandleNotification (int name, object body) {
		switch(name) {
		case NOTIF.SHOW_MAIN:
			Find<MainMenu>().Show();
			break;
		case NOTIF.SHOW_HELP:
			Find<HelpDlg>().Show();
			break;
		case NOTIF.SHOW_EXIT:
			Find<QuitDlg>().Show();
			break;
		case NOTIF.PLAY_SOUND:
			if(!LocalDB.soundOff) {
				sound.PlayOneShot(Clip(body));
			}
			break;
		case NOTIF.PLAY_MUSIC:
			// The clip is kept even while sound is off, so a later SOUND_OFF with false plays it.
			music.clip = Clip(body);
			if(!LocalDB.soundOff) {
				music.Play();
			}
			break;
		case NOTIF.SOUND_OFF:
			if((bool) body) {
				music.Stop();
			}else {
				music.Play();
			}
			break;
		}
	}

	static T Find<T> () where T : Object {
		return Resources.FindObjectsOfTypeAll<T>()[0];
	}

	static AudioClip Clip (object body) {
		return Resources.Load<AudioClip>("Sound/" + body);
	}
}
