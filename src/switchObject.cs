using UnityEngine;

public class switchObject : MonoBehaviour {


	public GameObject [] objects = new GameObject[2] ;

	void OnCollisionEnter(Collision col){

		// Every non-ground hit flips the toggle, so repeated bounces flip it repeatedly.
		var targetName = col.gameObject.name;
		if(!targetName.StartsWith("ground")){
			if(varMan.isToggle==true){
				varMan.isToggle = false ;
				// Exactly two objects are swapped, so the array needs both slots filled.
				objects[0].SetActive(false);
				objects[1].SetActive(true);
			}else{
				varMan.isToggle = true ;
				objects[1].SetActive(false);
				objects[0].SetActive(true);
			}
		}
	}
}
