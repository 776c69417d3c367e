/*
 * Turns touches on mobile, or the mouse elsewhere, into actions for the tool chosen in shared
 * state, and ignores input while the pivot lock is set. Tool 0 drags this object across the ground
 * relative to the pivot's heading and shows the rotate buttons. Tools 1 and 3 launch a bush or
 * shake prefab from the camera along the tapped ray. Tool 2 drops a bomb from height 50, and tools
 * 2 and 3 act only while their counts are above zero, using one per shot.
 */
using UnityEngine;

public class playerTouchAction : MonoBehaviour {
	public Camera myMainCam;

	Vector2 touchStartPos;
	public Transform pivotTransform;
	public UILabel debugLabel;
	
	public GameObject[] camRotBtns;
	
	void LateUpdate () {
		
		if(Application.isMobilePlatform){
			if(varMan.curretChooseTools == 0 && varMan.pivotShiftLock==false){
				camRotBtns[0].SetActive(true);
				camRotBtns[1].SetActive(true);
				
				// The start point is stored only in the Began phase. Moved frames measure from it
				// rather than from the previous frame, so a longer drag keeps moving faster.
				if(Input.touchCount == 1){
					
					if(Input.GetTouch(0).phase == TouchPhase.Began){
						touchStartPos = Input.GetTouch(0).position;
						
					}
					
				}
				if(Input.touchCount == 1){
					if(Input.GetTouch(0).phase == TouchPhase.Moved){
						
						// Yaw is copied from the pivot, so the self-space translation below
						// follows the pivot's heading.
						transform.rotation = Quaternion.Euler(new Vector3(0,pivotTransform.rotation.eulerAngles.y, 0));
						Vector2 movePos = Input.GetTouch(0).position;
						
						// Both axes divide by screen width. A 540 px leftward drag on a 1080 px
						// wide screen gives x = 0.5, which moves 0.5 × 42 = 21 units per second.
						Vector3 moveVector = new Vector3((touchStartPos.x - movePos.x)/Screen.width,0,(touchStartPos.y - movePos.y)/Screen.width);
						transform.Translate(moveVector*42*Time.deltaTime,Space.Self);
						
					}
				}
				//off MapRange
				if(transform.position.x > 28){
					// Past either x edge the position is clamped to ±28 and y is reset to 0. The z
					// checks below do the same, which keeps the object inside a 56-unit square.
					transform.position = new Vector3(28,0,transform.position.z);
				}else if(transform.position.x < -28){
					transform.position = new Vector3(-28,0,transform.position.z);
				}
				if(transform.position.z > 28){
					transform.position = new Vector3(transform.position.x,0,28);
				}else if(transform.position.z < -28){
					transform.position = new Vector3(transform.position.x,0,-28);
				}
				
			}else if(varMan.curretChooseTools == 1 && varMan.pivotShiftLock==false){
				camRotBtns[0].SetActive(false);
				camRotBtns[1].SetActive(false);
				
				if(Input.touchCount == 1){
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						Vector2 acTouchPos = Input.GetTouch(0).position;
						// Only releases between 20% and 85% of the screen height fire the tool.
						if(acTouchPos.y/Screen.height > 0.2f && acTouchPos.y/Screen.height < 0.85f){
							Ray cameraRay = myMainCam.ScreenPointToRay(new Vector3(acTouchPos.x, acTouchPos.y, 0));
							RaycastHit cameraRayHit;
							
							// The raycast only checks that something lies within 300 units. The
							// prefab still spawns at the ray origin and gets a velocity change of
							// 170 along the ray.
							if(Physics.Raycast(cameraRay,out cameraRayHit,300)){
								GameObject bullet = Instantiate(Resources.Load("bushPrefab"),cameraRay.origin, Quaternion.identity) as GameObject;
								Rigidbody bulletRige = bullet.GetComponent<Rigidbody>();
								bulletRige.AddForce(cameraRay.direction*170,ForceMode.VelocityChange);
								
								SoundManager.Instance.PlaySE(8);
								
							}
						}
					}
				}
			}else if(varMan.curretChooseTools == 2 && varMan.toolsRestBomb > 0 && varMan.pivotShiftLock==false){
				// This branch runs only while bombs remain. With none left no branch runs, and the
				// rotate buttons keep their last state.
				camRotBtns[0].SetActive(false);
				camRotBtns[1].SetActive(false);
				
				if(Input.touchCount == 1){
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						Vector2 acTouchPos = Input.GetTouch(0).position;
						//if in don't UI touch button
						if(acTouchPos.y/Screen.height > 0.2f && acTouchPos.y/Screen.height < 0.85f){
							
							Ray cameraRay = myMainCam.ScreenPointToRay(new Vector3(acTouchPos.x, acTouchPos.y, 0));
							RaycastHit cameraRayHit;
							
							
							if(Physics.Raycast(cameraRay,out cameraRayHit,300)){
								// The bomb spawns at height 50 directly above the hit point, so it
								// falls onto the tapped spot.
								Vector3 ojPos = new Vector3(cameraRayHit.point.x, 50, cameraRayHit.point.z);
								Instantiate(Resources.Load("bombPrefab"),ojPos, Quaternion.identity);
								
								// A bomb is spent only when the ray hits, so a miss costs nothing.
								varMan.toolsRestBomb--;
								SoundManager.Instance.PlaySE(6);
							}
						}
					}
				}
				
			}else if(varMan.curretChooseTools == 3 && varMan.toolsRestShake > 0 && varMan.pivotShiftLock==false){
				camRotBtns[0].SetActive(false);
				camRotBtns[1].SetActive(false);
				
				if(Input.touchCount == 1){
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						Vector2 acTouchPos = Input.GetTouch(0).position;
						//if in don't UI touch button
						if(acTouchPos.y/Screen.height > 0.2f && acTouchPos.y/Screen.height < 0.85f){
							
							Ray cameraRay = myMainCam.ScreenPointToRay(new Vector3(acTouchPos.x, acTouchPos.y, 0));
							RaycastHit cameraRayHit;
							
							if(Physics.Raycast(cameraRay,out cameraRayHit,300)){
								GameObject bullet = Instantiate(Resources.Load("shakePrefab"),cameraRay.origin, Quaternion.identity) as GameObject;
								Rigidbody bulletRige = bullet.GetComponent<Rigidbody>();
								bulletRige.AddForce(cameraRay.direction*170,ForceMode.VelocityChange);
								
								// As with bombs, a shake is spent only after the ray hits and the
								// prefab is launched.
								varMan.toolsRestShake--;								
								SoundManager.Instance.PlaySE(8);
								
							}
						}
					}
				}
			}		
		}else{
			if(varMan.curretChooseTools == 0 && varMan.pivotShiftLock==false){
				camRotBtns[0].SetActive(true);
				camRotBtns[1].SetActive(true);
				
				// On desktop the drag starts on the press frame and moves while the button is
				// held, at 45 instead of 42. Clamping here runs only during the drag.
				if(Input.GetMouseButtonDown(0)){
					touchStartPos = new Vector2(
					Input.mousePosition.x,
					Input.mousePosition.y);
				}else if(Input.GetMouseButton(0)){
					
					transform.rotation = Quaternion.Euler(new Vector3(0,pivotTransform.rotation.eulerAngles.y, 0));
					Vector2 movePos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
					
					Vector3 moveVector = new Vector3((touchStartPos.x - movePos.x)/Screen.width,0,(touchStartPos.y - movePos.y)/Screen.width);
					transform.Translate(moveVector*45*Time.deltaTime,Space.Self);
					//off MapRange
					if(transform.position.x > 28){
						transform.position = new Vector3(28,0,transform.position.z);
					}else if(transform.position.x < -28){
						transform.position = new Vector3(-28,0,transform.position.z);
					}
					if(transform.position.z > 28){
						transform.position = new Vector3(transform.position.x,0,28);
					}else if(transform.position.z < -28){
						transform.position = new Vector3(transform.position.x,0,-28);
					}
				}
			}else if(varMan.curretChooseTools == 1 && varMan.pivotShiftLock==false){
				camRotBtns[0].SetActive(false);
				camRotBtns[1].SetActive(false);
				
				// Desktop tools fire on button press, whereas the mobile tools fire when the touch
				// ends.
				if(Input.GetMouseButtonDown(0)){
					Vector3 touchPos = Input.mousePosition;
					//if in don't UI touch button
					if(touchPos.y/Screen.height > 0.2f && touchPos.y/Screen.height < 0.85f){
						
						Ray cameraRay = myMainCam.ScreenPointToRay(touchPos);
						RaycastHit cameraRayHit;
						
						if(Physics.Raycast(cameraRay,out cameraRayHit,300)){
							GameObject bullet = Instantiate(Resources.Load("bushPrefab"),cameraRay.origin, Quaternion.identity) as GameObject;
							Rigidbody bulletRige = bullet.GetComponent<Rigidbody>();
							bulletRige.AddForce(cameraRay.direction*170,ForceMode.VelocityChange);
							
							SoundManager.Instance.PlaySE(8);
							
						}
					}
				}
			}else if(varMan.curretChooseTools == 2 && varMan.toolsRestBomb > 0 && varMan.pivotShiftLock==false){
				camRotBtns[0].SetActive(false);
				camRotBtns[1].SetActive(false);
				
				if(Input.GetMouseButtonDown(0)){
					Vector3 touchPos = Input.mousePosition;
					//if in don't UI touch button
					if(touchPos.y/Screen.height > 0.2f && touchPos.y/Screen.height < 0.85f){
						
						Ray cameraRay = myMainCam.ScreenPointToRay(touchPos);
						RaycastHit cameraRayHit;
						
						
						if(Physics.Raycast(cameraRay,out cameraRayHit,300)){
							Vector3 ojPos = new Vector3(cameraRayHit.point.x, 50, cameraRayHit.point.z);
							Instantiate(Resources.Load("bombPrefab"),ojPos, Quaternion.identity);
							
							varMan.toolsRestBomb--;								
							SoundManager.Instance.PlaySE(6);
						}
					}
				}
			}else if(varMan.curretChooseTools == 3 && varMan.toolsRestShake > 0 && varMan.pivotShiftLock==false){
				camRotBtns[0].SetActive(false);
				camRotBtns[1].SetActive(false);
				
				if(Input.GetMouseButtonDown(0)){
					Vector3 touchPos = Input.mousePosition;
					//if in don't UI touch button
					if(touchPos.y/Screen.height > 0.2f && touchPos.y/Screen.height < 0.85f){
						
						Ray cameraRay = myMainCam.ScreenPointToRay(touchPos);
						RaycastHit cameraRayHit;
						
						if(Physics.Raycast(cameraRay,out cameraRayHit,300)){
							GameObject bullet = Instantiate(Resources.Load("shakePrefab"),cameraRay.origin, Quaternion.identity) as GameObject;
							Rigidbody bulletRige = bullet.GetComponent<Rigidbody>();
							bulletRige.AddForce(cameraRay.direction*170,ForceMode.VelocityChange);
							
							varMan.toolsRestShake--;								
							SoundManager.Instance.PlaySE(8);
							
						}
					}
				}
			}	
		}
	}
}
