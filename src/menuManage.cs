/*
 * Runs the menu scene. Start loads saved progress once per run, applies the saved settings,
 * reopens the last viewed page when returning from a stage, and starts a random BGM, while Update
 * spins the pivot. Settings live in shared variables and in the three-digit "stgs" string, which
 * only configSaveData writes here. The page and manual handlers move one step at a time by
 * swapping tweens or active objects.
 */
using UnityEngine;

public class menuManage : MonoBehaviour {

	public Transform pivotTransform;
	int currentManualPage;

	//config settings
	public UILabel configGraLabel;
	public UILabel configSndLabel;

	public TweenAlpha menuAlpha;
	//alpha box messages texts
	public TweenAlpha twPage01;
	public TweenAlpha twPage02;
	public TweenAlpha twPage03;
	public TweenAlpha twPage04;

	public GameObject moreAppBtn;

	//manual pages
	public GameObject[] manualPages = new GameObject[7];
	
	// Use this for initialization
	void Start () {
		varMan.initVar();
		varMan.gotHint = false;
		currentManualPage = 0;

		//save datas
		if(varMan.loadOnce==false){
			// loadOnce stops later menu loads from overwriting in-memory progress, such as a clear
			// recorded by gameManage while in allOpenMode, with the saved copy.
			if(PlayerPrefs.HasKey("scf")){	
				varMan.clearStageData = PlayerPrefs.GetString("scf");
				Debug.Log(varMan.clearStageData);
			}
			varMan.loadOnce = true;
		}

		twPage01.PlayForward();
		
		loadSettings();
		// gameManage.gameReturnMenu sets autoOpenMenu. When set, the menu opens at once and page 1
		// is swapped for the last viewed page.
		if(varMan.autoOpenMenu){
			varMan.autoOpenMenu = false;
			
			menuAlpha.PlayForward();
			if(varMan.curretViewPage == 1){
				twPage01.PlayReverse();
				twPage02.PlayForward();
			}else if(varMan.curretViewPage == 2){
				twPage01.PlayReverse();
				twPage03.PlayForward();
			}else if(varMan.curretViewPage == 3){
				twPage01.PlayReverse();
				twPage04.PlayForward();
			}
		}

		if(varMan.gameLang == 0){
			moreAppBtn.SetActive(true);
		}
		
		// The integer Range excludes its upper bound, so the BGM index is 0, 1 or 2.
		int bgmNumber = Random.Range(0,3);
		SoundManager.Instance.PlayBGM(bgmNumber);

	}
	
	// Update is called once per frame
	void Update () {
		// Turns 15 degrees per second around the vertical axis, independent of frame rate.
		pivotTransform.Rotate(Vector3.up*Time.deltaTime*15);
	}
	void loadSettings(){
		if(PlayerPrefs.HasKey("stgs")){
			string setD = PlayerPrefs.GetString("stgs");
			// Each setting is read as one character. For example, "029" gives language 0, quality
			// 2 and volume 9.
			int langSelect   = int.Parse(setD.Substring(0,1));
			int graSelect    = int.Parse(setD.Substring(1,1));
			int soundSelect  = int.Parse(setD.Substring(2,1));
			
			//setting Language
			varMan.gameLang = langSelect;
			if(varMan.gameLang==0){
				Localization.language = "Japanese";
			}else{
				Localization.language = "English";
			}

			//setting graphics quality
			varMan.graphicQuality = graSelect;
			if(varMan.graphicQuality==0){
				if(varMan.gameLang==0){
					configGraLabel.text = "ひかえめ";
				}else{
					configGraLabel.text = "Low";
				}
			}else if(varMan.graphicQuality==1){
				if(varMan.gameLang==0){
					configGraLabel.text = "ふつう";
				}else{
					configGraLabel.text = "Mid";
				}
			}else if(varMan.graphicQuality==2){
				if(varMan.gameLang==0){
					configGraLabel.text = "きれい";
				}else{
					configGraLabel.text = "High";
				}
			}

			//setting sounds
			varMan.soundVolume = soundSelect;
			configSndLabel.text = varMan.soundVolume.ToString();
			// Volume steps 0–9 map to listener volume 0.0–0.9.
			AudioListener.volume = varMan.soundVolume*0.1f;
			
		}
	}
	void saveSettings(){
		string setD = 	varMan.gameLang.ToString()+
						varMan.graphicQuality.ToString()+
						varMan.soundVolume.ToString();
		PlayerPrefs.SetString("stgs",setD);
	}
	/// <summary>
	/// Lowers quality by one step and stops at 0. The label follows the current language.
	/// </summary>
	public void configGraLeft(){
		if(varMan.graphicQuality==1){
			varMan.graphicQuality=0;
			if(varMan.gameLang==0){
				configGraLabel.text = "ひかえめ";
			}else{
				configGraLabel.text = "Low";
			}
		}else if(varMan.graphicQuality==2){
			varMan.graphicQuality--;
			if(varMan.gameLang==0){
				configGraLabel.text = "ふつう";
			}else{
				configGraLabel.text = "Mid";
			}
		}
	}
	public void configGraRight(){
		if(varMan.graphicQuality==0){
			varMan.graphicQuality=1;
			if(varMan.gameLang==0){
				configGraLabel.text = "ふつう";
			}else{
				configGraLabel.text = "Mid";
			}
		}else if(varMan.graphicQuality==1){
			varMan.graphicQuality=2;
			if(varMan.gameLang==0){
				configGraLabel.text = "きれい";
			}else{
				configGraLabel.text = "High";
			}
		}
	}
	/// <summary>
	/// Volume stays within 0–9 and takes effect at once, but is stored only when configSaveData
	/// runs.
	/// </summary>
	public void configSndLeft(){
		if(varMan.soundVolume!=0){
			varMan.soundVolume--;
		}
		configSndLabel.text = varMan.soundVolume.ToString();
		AudioListener.volume = varMan.soundVolume*0.1f;
	}
	public void configSndRight(){
		if(varMan.soundVolume!=9){
			varMan.soundVolume++;
		}
		configSndLabel.text = varMan.soundVolume.ToString();
		AudioListener.volume = varMan.soundVolume*0.1f;
	}
	public void configSaveData(){
		saveSettings();
	}
	/// <summary>
	/// Pages run from 0 to 3. Each step fades the current page out and the next one in, and nothing
	/// happens at either end.
	/// </summary>
	public void pageRight(){
		if(varMan.curretViewPage==0){

			varMan.curretViewPage = 1;
			twPage01.PlayReverse();
			twPage02.PlayForward();

		}else if(varMan.curretViewPage==1){
			varMan.curretViewPage = 2;
			twPage02.PlayReverse();
			twPage03.PlayForward();

		}else if(varMan.curretViewPage==2){
			varMan.curretViewPage = 3;
			twPage03.PlayReverse();
			twPage04.PlayForward();
		}
	}
	public void pageLeft(){
		if(varMan.curretViewPage==1){
			varMan.curretViewPage = 0;
			twPage01.PlayForward();
			twPage02.PlayReverse();

		}else if(varMan.curretViewPage==2){
			varMan.curretViewPage = 1;
			twPage02.PlayForward();
			twPage03.PlayReverse();

		}else if(varMan.curretViewPage==3){
			varMan.curretViewPage = 2;
			twPage03.PlayForward();
			twPage04.PlayReverse();

		}
	}
	//button use
	public void manualNext(){
		// Shows the new page and hides the previous one. Stepping past page 6 wraps back to page
		// 0.
		currentManualPage++;
		if(currentManualPage==7){
			currentManualPage=0;
			manualPages[0].SetActive(true);
			manualPages[6].SetActive(false);
		}else{
			manualPages[currentManualPage].SetActive(true);
			manualPages[currentManualPage-1].SetActive(false);		
		}



	}

	public void openAdsView(){
		if(varMan.gameLang==0){
			// Opens only for language 0, matching the button that Start enables.
			appcManage.appCCloud.Ad.OpenAdView();
		}
	}
	public void seEnter(){
		SoundManager.Instance.PlaySE(0);
	}
	public void seCancel(){
		SoundManager.Instance.PlaySE(1);
	}

}
