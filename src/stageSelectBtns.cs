/*
 * Stage-select button named by its stage number. Every randomly chosen 0.6–2.4 s it reads
 * varMan.clearStageData to unlock clicks and to show the clear marker. A click stores the stage
 * and its ground type in varMan and loads the main scene.
 */
using UnityEngine;

public class stageSelectBtns : MonoBehaviour {


	UIButton thisBtn ;
	public GameObject clearText ;

	float unlockTimer ;
	bool enabledClick ;
	float unlockTime ;

	// Use this for initialization
	void Start () {

		thisBtn = GetComponent<UIButton>();

		unlockTimer = 0.0f ; 
		enabledClick = false ;
		unlockTime = Random.Range(0.6f,2.4f);

	}
	
	// Update is called once per frame
	void Update () {
	
		unlockTimer+=Time.deltaTime ;
		// The timer resets, so the check repeats rather than running once.
		if(unlockTimer>unlockTime){
			unlockTimer = 0.0f;
			UnlockFunc();
		}
	}

	void OnClick(){
		if(enabledClick==true){
		int num = int.Parse(gameObject.name);
		varMan.stageNumber = num ;


		// Stage 10 gives ground 2; above 36, groundNumber keeps its old value.
		if(num==1){
			varMan.groundNumber = 0 ; 
		}else if(num>=2 && num<=8){
			varMan.groundNumber = 1 ;
		}else if(num>=9 && num<=14){
			varMan.groundNumber = 2 ;
		}else if(num>=15 && num<=22){
			varMan.groundNumber = 3 ; 
		}else if(num>=23 && num<=30){
			varMan.groundNumber = 4 ; 
		}else if(num>=31 && num<=36){
			varMan.groundNumber = 5 ; 
		}
		
		SoundManager.Instance.PlaySE(2);
		Application.LoadLevel("main");
		}
	}


	void UnlockFunc(){

		int num = int.Parse(gameObject.name);
		if(num>=5){
			// From stage 5 on, the flag at index num-4 (stage 7 reads index 3) must not be "0"
			// unless allOpenMode is set; otherwise the button is greyed and stays unclickable.
			if(varMan.clearStageData.Substring(num-4,1)=="0" && varMan.allOpenMode==false){
				thisBtn.defaultColor = new Color(0.5f,0.5f,0.5f);
			}else{
				enabledClick = true ;
			}
		}else{
			enabledClick = true ;
		}

		

		// Index num of clearStageData holds this stage's cleared flag.
		if(varMan.clearStageData.Substring(num,1)=="1"){
			clearText.SetActive(true);
		}

	}
}
