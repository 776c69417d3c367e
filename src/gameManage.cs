/*
 * Runs one stage scene. Start applies the graphics quality and activates the chosen ground and
 * stage. Update refreshes the tool counters, times the item-get alert and plays the clear or
 * failed result once gameState turns 1 or 2. Button handlers select tools, set and release the
 * pivot lock, reveal hints and leave the scene, and a cleared stage is marked in the cleared-stage
 * string.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class gameManage : MonoBehaviour {
	bool delayLock;
	float delayTimer;

	public UILabel restBombLabel;
	public UILabel restShakeLabel;
	public TweenAlpha twClear;
	public TweenAlpha twFailed;
	public UILabel titleLabel;

	public TweenAlpha twItemGetAlert;
	float twItemGetAlertTimer;

	bool saveOnce;

	public  UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration effVignette;
	public  UnityStandardAssets.ImageEffects.Bloom effBloom;
	public GameObject picaVoxcelParticle;


	public GameObject[] grounds = new GameObject[6];

	public GameObject[] stages = new GameObject[37];
	public GameObject[] hints = new GameObject[37];
	public GameObject showHintBtn;
	public UISprite hintPictureSprite;
	public GameObject hintPreText;

	public UIButton[] btnSprite = new UIButton[4];

	// Use this for initialization
	void Start () {
		varMan.initVar();
		delayTimer = 0;
		saveOnce = false;
		twItemGetAlertTimer = 0;

		// Quality 2 keeps both image effects and turns on the particles. Quality 1 drops the
		// effects but keeps the particles. Quality 0 drops both.
		if(varMan.graphicQuality == 2){
			picaVoxcelParticle.SetActive(true); 
		}

		if(varMan.graphicQuality == 1){
			effBloom.enabled = false;
			effVignette.enabled = false;
			picaVoxcelParticle.SetActive(true); 
		}else if(varMan.graphicQuality == 0){
			effBloom.enabled = false;
			effVignette.enabled = false;
		}

		titleLabel.text = "[ STAGE "+varMan.stageNumber +" ]";

		// groundNumber and stageNumber index these arrays directly, so they must lie within 0–5
		// and 0–36.
		grounds[varMan.groundNumber].SetActive(true);
		stages[varMan.stageNumber].SetActive(true); 
	
	}
	
	// Update is called once per frame
	void Update () {

		//pivotLock
		if(delayLock==true){
			// menuLockEnd arms this timer, and the pivot lock is released only 0.3 seconds later.
			// The timer resets to zero whenever no release is pending.
			delayTimer += Time.deltaTime;
			if(delayTimer > 0.3f){
				delayLock = false;
				varMan.pivotShiftLock = false;
			}
		}else{
			delayTimer = 0;
		}

		restBombLabel.text = varMan.toolsRestBomb.ToString();
		restShakeLabel.text = varMan.toolsRestShake.ToString();

		if(varMan.showItemGetAlert==true){
			// A timer of exactly zero marks the first frame of an alert, so the sound and fade-in
			// start only then. After 3 seconds the alert fades out and the timer returns to zero
			// for the next alert.
			if(twItemGetAlertTimer == 0){
				SoundManager.Instance.PlaySE(3);
				twItemGetAlert.PlayForward();
			}
			twItemGetAlertTimer += Time.deltaTime;
			if(twItemGetAlertTimer > 3){
				varMan.showItemGetAlert = false;
				twItemGetAlertTimer = 0;
				twItemGetAlert.PlayReverse();
			}
		}

		// saveOnce keeps the result tween and sound from restarting every frame while gameState
		// stays at 1 or 2. Retry and return both clear it.
		if(saveOnce==false){
			if(varMan.gameState==1){
				twClear.PlayForward();
				saveOnce = true;
				SoundManager.Instance.PlaySE(4);
			}else if(varMan.gameState==2){
				twFailed.PlayForward();
				saveOnce = true;
				SoundManager.Instance.PlaySE(5);
			}
		}
	}
	/// <summary>
	/// Each tool button stores its tool index, 0 to 3, and shows the _ov sprite only on its own
	/// button.
	/// </summary>
	public void btn1eye(){
		varMan.curretChooseTools = 0;
		btnSprite[0].normalSprite = "btn01_ov";
		btnSprite[1].normalSprite = "btn02";
		btnSprite[2].normalSprite = "btn03";
		btnSprite[3].normalSprite = "btn04";
	}
	public void btn2touch(){
		varMan.curretChooseTools = 1;
		btnSprite[0].normalSprite = "btn01";
		btnSprite[1].normalSprite = "btn02_ov";
		btnSprite[2].normalSprite = "btn03";
		btnSprite[3].normalSprite = "btn04";
	}
	public void btn3bomb(){
		varMan.curretChooseTools = 2;
		btnSprite[0].normalSprite = "btn01";
		btnSprite[1].normalSprite = "btn02";
		btnSprite[2].normalSprite = "btn03_ov";
		btnSprite[3].normalSprite = "btn04";
	}
	public void btn4shake(){
		varMan.curretChooseTools = 3;
		btnSprite[0].normalSprite = "btn01";
		btnSprite[1].normalSprite = "btn02";
		btnSprite[2].normalSprite = "btn03";
		btnSprite[3].normalSprite = "btn04_ov";
	}
	
	public void menuLockStart(){
		varMan.pivotShiftLock = true;
	}
	public void menuLockEnd(){
		delayLock = true;
	}
	public void gameRetry(){
		varMan.gameState = 0;
		saveOnce = false;
		Application.LoadLevel("main");
	}
	public void gameReturnMenu(){

		if(varMan.gameState==1){
			Debug.Log(varMan.stageNumber);
			// Replaces the character at stageNumber with "1". For stage 3 and "0000", this gives
			// "000" + "1" + "" = "0001".
			string stageD1 = varMan.clearStageData.Substring(0,varMan.stageNumber);
			string stageD2 = varMan.clearStageData.Substring(varMan.stageNumber+1);
			varMan.clearStageData = stageD1 + "1" + stageD2;
			Debug.Log(stageD1);

			if(varMan.allOpenMode==false){
				// Outside allOpenMode the string is saved under "scf". In that mode the cleared
				// progress stays in memory only.
				PlayerPrefs.SetString("scf",varMan.clearStageData);
			}

			// Past stage 4, a ready ad is shown when the roll exceeds 70, roughly 30% of clears.
			// Both branches use the same odds.
			if(Advertisement.IsReady() && varMan.stageNumber > 4){

				if(varMan.stageNumber > 12){
					if(Random.Range (0f,100f) > 70f){
						Advertisement.Show();
					}		
				}else if(varMan.stageNumber > 4){
					if(Random.Range (0f,100f) > 70f){
						Advertisement.Show();
					}
				}
			}
		}
		varMan.gameState = 0;
		varMan.autoOpenMenu = true;		
		saveOnce = false;
		Application.LoadLevel("menu");
	}
	public void alreadyGotHint(){
		if(varMan.gotHint){
			hintPreText.SetActive(false);
			showHintBtn.SetActive(false);
			hints[varMan.stageNumber].SetActive(true); 
			hintPictureSprite.spriteName = "hints"+varMan.stageNumber.ToString();
		}
	}
	public void showHint(){
		varMan.gotHint = true;
		
		if(Advertisement.IsReady("videoNoSkip")){
			Advertisement.Show("videoNoSkip");
		}
		
		
		hintPreText.SetActive(false);
		showHintBtn.SetActive(false);
		hints[varMan.stageNumber].SetActive(true);
		hintPictureSprite.spriteName = "hints"+varMan.stageNumber.ToString();
	}
	public void seEnter(){
		SoundManager.Instance.PlaySE(0);
	}
	public void seCancel(){
		SoundManager.Instance.PlaySE(1);
	}
}
