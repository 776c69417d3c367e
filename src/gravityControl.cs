using UnityEngine;

/// <summary>
/// Flips global gravity when the device is held upside down.
/// </summary>
public class gravityControl : MonoBehaviour {
	bool gravityReversed;

	// Use this for initialization
	void Start () {
		gravityReversed = false;
	}
	
	// Update is called once per frame
	void Update () {
		//if reverse rotate
		if(Input.acceleration.y<=0){
			// gravityReversed makes the gravity change only when the tilt side changes, not every
			// frame.
			if(gravityReversed){
				Physics.gravity = new Vector3(0,-9.81f,0);
				gravityReversed = false;
			}
		}else{
			if(gravityReversed==false){
				Physics.gravity = new Vector3(0,9.81f,0);
				gravityReversed = true;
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
