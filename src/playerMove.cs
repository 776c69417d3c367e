/*
 * Moves the player in discrete impulse steps. Update turns arrow-key presses on non-mobile
 * platforms into shared moveX and moveZ requests. FixedUpdate applies each request once as an
 * impulse, turns the player to face opposite the push, and clears the request.
 */
using UnityEngine;

public class playerMove : MonoBehaviour {
	Rigidbody myRigid;

	public float moveCoe = 1;

	// Use this for initialization
	void Start () {
		myRigid = GetComponent<Rigidbody>();
	}
	
	void Update () {

		if(Application.isMobilePlatform){

		}else{
			if(Input.GetKeyDown(KeyCode.UpArrow)){
				varMan.moveZ = 1;
			}else if(Input.GetKeyDown(KeyCode.DownArrow)){
				varMan.moveZ = -1;
			}
			if(Input.GetKeyDown(KeyCode.LeftArrow)){
				varMan.moveX = -1;
			}else if(Input.GetKeyDown(KeyCode.RightArrow)){
				varMan.moveX = 1;
			}		
		}
	}
	void FixedUpdate(){

		if(varMan.moveX!=0){
			// The impulse is 5 × moveCoe along the world axes.
			myRigid.AddForce(Vector3.right * varMan.moveX*moveCoe*5,ForceMode.Impulse);
			transform.rotation = Quaternion.LookRotation(Vector3.left * varMan.moveX);
			varMan.moveX = 0;
		}
		if(varMan.moveZ!=0){
			myRigid.AddForce(Vector3.forward * varMan.moveZ*moveCoe*5,ForceMode.Impulse);
			transform.rotation = Quaternion.LookRotation(Vector3.back * varMan.moveZ);
			varMan.moveZ = 0;
		}	
	}
}
