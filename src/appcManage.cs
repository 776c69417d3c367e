/*
 * Only when varMan.gameLang is 0, starts the static AppCCloud and keeps this object across scene
 * loads.
 */
using UnityEngine;

public class appcManage : MonoBehaviour {
	public static AppCCloud appCCloud;


	// Use this for initialization
	void Awake () {

		if (varMan.gameLang == 0) {
			DontDestroyOnLoad(this.gameObject);
			appCCloud = new AppCCloud ().Start ();
		}
	}
	

}
