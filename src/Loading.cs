/*
 * Loading popup that shows load progress as a whole percentage while the given level loads
 * asynchronously.
 */
using UnityEngine;
using IceEngine.Utils;
using IceEngine.Core;

public class Loading : BasePopupUI {

	const string MAX_PROGRESS = "100%";
	
	UILabel num;
	
	void Awake () {	
		// Keeps Update from reading num before Load has assigned it; Load enables the component
		// afterwards.
		enabled = false;
		addShowList = false;
	}
	
	public void Load (string level) {
		Show();

		IceEngineCore.InitBehaviour(this);
		
		num = transform.FindChild("Num").GetComponent<UILabel>();
		
		enabled = true;
		
		AsyncUtil.AsyncLoadLevel(level);
	}
	
	void Update () {	
		num.text = string.Format("{0}%", (int) (AsyncUtil.async.progress * 100));
	}
	
}
