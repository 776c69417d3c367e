/*
 * Spins an object through its transform in Update, or through Rigidbody torque in FixedUpdate when
 * physicalRot is set; with isSwitchActivate, either path runs only while varMan.isToggle is true.
 */
using UnityEngine;

public class rotateObject : MonoBehaviour {


	public float rotateSpd ; 
	public Vector3 rotateVec ;
	public bool physicalRot ;
	Rigidbody myRigid ;
	public bool isSwitchActivate ;
	public bool isCenterRotate ;

	// Use this for initialization
	void Start () {
		if(physicalRot){
			myRigid = GetComponent<Rigidbody>();

			if(isCenterRotate){
				// Zeroing the local centre of mass makes torque turn the body about its transform
				// origin.
				myRigid.centerOfMass = Vector3.zero ;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(isSwitchActivate){
			if(!physicalRot){
				if(varMan.isToggle==false){
				}else{
					// Scaled by deltaTime, so rotateSpd is in degrees per second along rotateVec.
					transform.Rotate(rotateVec * rotateSpd * Time.deltaTime);
				}
			}
		}else{
			if(!physicalRot ){	
				transform.Rotate(rotateVec * rotateSpd * Time.deltaTime);
			}
		}
	}

	void FixedUpdate() {

		if(isSwitchActivate){
			if(physicalRot){
				if(varMan.isToggle==false){
				}else{
					myRigid.AddTorque(rotateVec*rotateSpd);
				}
			}
		}else{
			if(physicalRot){
				myRigid.AddTorque(rotateVec*rotateSpd);
			}
		}


	}

}
