/*
 * Shows the language choice only when no "stgs" settings are saved yet, and otherwise goes
 * straight to the menu. Either button sets the language, saves the settings string and loads the
 * menu.
 */
using UnityEngine;

public class languageSelect : MonoBehaviour {

	public GameObject containerLanguage;
	public GameObject containerLoading;

	// Use this for initialization
	void Start () {

		if(PlayerPrefs.HasKey("stgs")){
			Application.LoadLevel("menu");
		}else{
			containerLanguage.SetActive(true);
			containerLoading.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void chooseJp(){
		Localization.language = "Japanese";
		varMan.gameLang = 0;

		// Language, graphics quality and volume are written as one digit each, the layout
		// menuManage.loadSettings reads back.
		string setD = 	varMan.gameLang.ToString()+
						varMan.graphicQuality.ToString()+
						varMan.soundVolume.ToString();
		
		PlayerPrefs.SetString("stgs",setD);
		
		containerLanguage.SetActive(false);
		containerLoading.SetActive(true);

		Application.LoadLevel("menu");
	}
	public void chooseEn(){
		Localization.language = "English";
		varMan.gameLang = 1;

		string setD = 	varMan.gameLang.ToString()+
						varMan.graphicQuality.ToString()+
						varMan.soundVolume.ToString();
		
		PlayerPrefs.SetString("stgs",setD);

		containerLanguage.SetActive(false);
		containerLoading.SetActive(true);

		Application.LoadLevel("menu");
	}
}
