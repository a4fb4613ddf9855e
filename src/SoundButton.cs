/*
 * A click flips the sound choice, saves it through LocalDB and sends SOUND_OFF with the new value.
 */
using UnityEngine;
using IceEngine.Patterns;

public class SoundButton : MonoBehaviour {

	public bool soundOff;

	void OnClick () {
		soundOff = !soundOff;
		LocalDB.soundOff = soundOff;
		LocalDB.save();
		Facade.Instance.SendNotification(NOTIF.SOUND_OFF, soundOff);
	}
}
