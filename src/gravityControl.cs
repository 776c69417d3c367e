using UnityEngine;

/// <summary>
/// Flips global gravity when the device is held upside down.
/// </summary>
public class gravityControl : MonoBehaviour {
	bool switchVar;

	// Use this for initialization
	void Start () {
		switchVar = false;
	}
	
	// Update is called once per frame
	void Update () {
		//if reverse rotate
		if(Input.acceleration.y<=0){
			// switchVar makes the gravity change only when the tilt side changes, not every frame.
			if(switchVar){
				Physics.gravity = new Vector3(0,-9.81f,0);
				switchVar = false;
			}
		}else{
			if(switchVar==false){
				Physics.gravity = new Vector3(0,9.81f,0);
				switchVar = true;
			}
		}
	}
	/// <summary>
	/// Resets gravity on destroy so it does not stay reversed in the next scene.
	/// </summary>
	void OnDestroy(){
		Physics.gravity = new Vector3(0,-9.81f,0);
	}
}
