/*
 * A collision from any object whose name starts with "star" sets gameState from 0 to 1.
 */
using UnityEngine;

public class starDropPoint : MonoBehaviour {



	void OnCollisionEnter(Collision col){


		Debug.Log("star drop 2 !!");


		string targetCheck = col.gameObject.name;
		if(targetCheck.StartsWith("star")){
			if(varMan.gameState==0){
				varMan.gameState = 1 ; 
			}
		}
	}
}
