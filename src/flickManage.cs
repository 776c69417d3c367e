/*
 * Pinch-zooms the camera by sliding its local z between minZoom and maxZoom at 50 units per second
 * while two fingers are down; a one-finger touch does nothing.
 */
using UnityEngine;

public class flickManage : MonoBehaviour {
	Vector2 touchStartPos;	
	float touchStartDist, minZoom = -190, maxZoom = -80;
	bool assignOnce, assignOnce2;

	public UILabel debugLabel;
	public Transform mainCamTransform;
	// Use this for initialization
	void Start () {
		assignOnce = false;
		assignOnce2 = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount >= 1) {
						if (Input.touchCount == 2) {
								// The start gap is recorded once per gesture and cleared only when
								// no fingers touch.
								if (!assignOnce) {
										assignOnce = true;
										touchStartDist = Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position);
								}
				
								float dist = touchStartDist - Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position);
				
								// Example: a start gap of 200 and a current gap of 150 give dist
								// 50, a pinch inward, so z moves toward minZoom.
								if (dist > 30) {
										// The bound is checked before stepping, so z can pass it
										// by one frame's step.
										if (minZoom < mainCamTransform.localPosition.z) {
												float z = mainCamTransform.localPosition.z - Time.deltaTime * 50;
												mainCamTransform.localPosition = new Vector3 (0, 0, z);
										}

								} else if (dist < -30) {
										if (maxZoom > mainCamTransform.localPosition.z) {
												float z = mainCamTransform.localPosition.z + Time.deltaTime * 50;
												mainCamTransform.localPosition = new Vector3 (0, 0, z);
										}
								}
								debugLabel.text = dist.ToString ();
						} else if (Input.touchCount == 1) {

						}


				} else {
						assignOnce = false;
						assignOnce2 = false;
				}




	
	}
}
