/*
 * Confirm dialog whose confirm action only closes it.
 */
using UnityEngine;

public class NotEnoughGoldDlg : ConfirmDlg {
	
	public override void ShowOn (GameObject parent)
	{
		base.ShowOn (parent);
	}
	
	protected override void OnConfirm ()
	{
		Hide();
	}
}
