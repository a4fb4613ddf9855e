// Stand-in for the ad and phone bridge: it shows no ads and no toasts, it logs them. An ad "watched"
// runs its reward at once; the more-games address comes from the MORE_URL setting.
using System;
using UnityEngine;

public class UnityFacade {
	public enum BannerPos { Middle_Bottom }

	public static readonly UnityFacade instance = new UnityFacade ();

	public void showBanner (BannerPos pos) {
		Debug.Log ("ad: banner at " + pos);
	}

	public void hideBanner () {
		Debug.Log ("ad: banner hidden");
	}

	public void showInterstitial () {
		Debug.Log ("ad: interstitial");
	}

	public void showInterstitial (Action watched) {
		showInterstitial ();
		watched ();
	}

	public string getMoreUrl () {
		return Environment.GetEnvironmentVariable ("MORE_URL");
	}

	public void toast (string text) {
		Debug.Log ("toast: " + text);
	}
}
