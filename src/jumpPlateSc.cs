/*
 * Pushes a colliding rigidbody along the plate's local up with an impulse of 10 × forceCoe,
 * optionally zeroing its velocity first.
 */
using UnityEngine;

public class jumpPlateSc : MonoBehaviour {
	public bool physicReset; 
	public float forceCoe = 1;
	
	void OnCollisionEnter(Collision col){
		Rigidbody colRige = col.gameObject.GetComponent<Rigidbody>();
		if(physicReset){
			colRige.velocity = Vector3.zero;
		}
		colRige.AddForce(transform.TransformDirection(Vector3.up) * 10 * forceCoe,ForceMode.Impulse);
	}
}
