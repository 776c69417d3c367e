using UnityEngine;

public class camRotateBtn : MonoBehaviour {
	public bool isLeft;
	public Transform mainCamTransform;
	bool isPressTmp;

	float lockReleaseTimer;
	
	void Start () {
		lockReleaseTimer = 0;
	}

	void Update(){
		if (isPressTmp) {
			if (isLeft) {

				// This turns at 40 degrees per second around the camera's own up axis.
				mainCamTransform.Rotate (Vector3.up * 40 * Time.deltaTime);
			} else {
				mainCamTransform.Rotate (Vector3.up * -40 * Time.deltaTime);
			}
			lockReleaseTimer = 0;
		} else {
			// The shift lock clears once, 0.5s after release, and every held frame resets the
			// timer.
			lockReleaseTimer += Time.deltaTime;

			if(lockReleaseTimer > 0.5f && lockReleaseTimer - Time.deltaTime <= 0.5f)
				varMan.pivotShiftLock = false;
		}
	}

	void OnPress(bool isPress){   
		if (isPress){
			varMan.pivotShiftLock = isPress;
			
		}
		isPressTmp = isPress;

	}
}
