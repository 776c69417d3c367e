/*
 * Judges the star's landing. When it touches an object named "ground…" during play (gameState 0),
 * it records its position. The next Update then sets gameState to 1 if that position lies inside
 * the landing box for varMan.groundNumber, or to 2 if it lies outside. Falling below y = -8 also
 * sets gameState to 2.
 */
using UnityEngine;
using PicaVoxel;

public class starScript : MonoBehaviour {


	bool isCheckPos ;
	Vector3 dropPosition ;



	bool isGroundOut ;


	// Use this for initialization
	void Start () {
		isCheckPos = false ; 
		isGroundOut = false ;

		GetComponent<Volume>().UpdateAllChunks();
	}
	
	// Update is called once per frame
	void Update () {

		if(isCheckPos){
			if(varMan.gameState==0){
				// Cleared first, so each recorded contact is judged only once.
				isCheckPos = false ;

				if(varMan.groundNumber==0){
					// Inclusive box on x and z; for example, a landing at x 19, z -5 succeeds on
					// ground 0.
					if(dropPosition.x >= -19.0f && dropPosition.x <= 19.0f && dropPosition.z >= -19.0f && dropPosition.z <= 19.0f){
						varMan.gameState=1 ; 
					}else{
						varMan.gameState=2 ; 
					}
				}else if(varMan.groundNumber==1){
					if(dropPosition.x >= -8.0f && dropPosition.x <= 8.0f && dropPosition.z >= -8.0f && dropPosition.z <= 8.0f){
						varMan.gameState=1 ; 
					}else{
						varMan.gameState=2 ; 
					}
				}else if(varMan.groundNumber==2){
					if(dropPosition.x >= -7.0f && dropPosition.x <= 7.0f && dropPosition.z >= 11.0f && dropPosition.z <= 23.0f){
						varMan.gameState=1 ; 
					}else{
						varMan.gameState=2 ; 
					}
				}else if(varMan.groundNumber==3){
					if(dropPosition.x >= -10.0f && dropPosition.x <= 10.0f && dropPosition.z >= 21.0f && dropPosition.z <= 31.0f){
						varMan.gameState=1 ; 
					}else{
						varMan.gameState=2 ; 
					}
				}else if(varMan.groundNumber==4){
					if(dropPosition.x >= -6.0f && dropPosition.x <= 6.0f && dropPosition.z >= 9.0f && dropPosition.z <= 21.0f){
						varMan.gameState=1 ; 
					}else{
						varMan.gameState=2 ; 
					}
				}else if(varMan.groundNumber==5){
					// Ground 5 has no target box, so any landing there fails.
					varMan.gameState=2 ; 
				}

			}
		}else{

		}

		// isGroundOut ensures that the fall below -8 is reported only once.
		if(isGroundOut==false){
			if(varMan.gameState==0){
				if(gameObject.transform.position.y<-8.0f){
					varMan.gameState = 2 ; 
					isGroundOut = true ;
				}
			}
		}

	}



	void OnCollisionEnter(Collision col){


		if(varMan.gameState==0){
			string targetName = col.gameObject.name;

			if(targetName.StartsWith("ground")){
				Debug.Log("star drop!!");
				isCheckPos = true ; 
				// Only the position at first contact is judged, not where the star comes to rest.
				dropPosition = gameObject.transform.position;
			}
		}else{

		}
	}
}
