using UnityEngine;

public class starDropPoint : MonoBehaviour {



	void OnCollisionEnter(Collision col){


		Debug.Log("star drop 2 !!");


		// Substring(0,4) throws if the colliding object's name is shorter than four characters.
		string targetCheck = col.gameObject.name.Substring(0,4);
		if(targetCheck=="star"){
			if(varMan.gameState==0){
				varMan.gameState = 1 ; 
			}
		}
	}
}
