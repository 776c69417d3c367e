/*
 * Pushes each listed Rigidbody with windVec*windForce on every physics step; with
 * isSwitchActivate, this happens only while varMan.isToggle is true.
 */
using UnityEngine;

public class windScript : MonoBehaviour {


	public bool isSwitchActivate ;
	public float windForce ;
	public Vector3 windVec ;
	public Rigidbody [] effectObjects ;

	void FixedUpdate() {
	
	if(isSwitchActivate){
		if(varMan.isToggle){
			foreach (Rigidbody item in effectObjects) {
				item.AddForce(windVec*windForce);
			}
		}
	}else{
			foreach (Rigidbody item in effectObjects) {
				item.AddForce(windVec*windForce);
			}
	}

	}

}
