using UnityEngine;

/// <summary>
/// A popup, shown with the background behind it.
/// </summary>
public class BasePopupUI : BaseUI {

	public GameObject background;

	public override void Show () {
		background.SetActive(true);
		base.Show();
	}

	public override void Hide () {
		background.SetActive(false);
		base.Hide();
	}
}
