using UnityEngine;

public class treasureScript : MonoBehaviour {


	public int treasureType ;
	public int addNum = 1 ;
	bool addOnce ;


	// Use this for initialization
	void Start () {
		addOnce = false ; 
	}
	
	// Update is called once per frame
	void Update () {

		// Clamps the treasure so it never sinks below y = 0.
		if(gameObject.transform.position.y < 0.0f){
			transform.position = new Vector3(transform.position.x,0.0f,transform.position.z);
		}

	}


	void OnCollisionEnter(Collision col){

	}
}
