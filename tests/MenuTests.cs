/*
 * Drives the first and menu scenes through Host. Covers the language choice and its saved
 * settings, starting the ad service only for the default language, restoring progress and settings
 * at menu start, the bounded setting steppers, page and manual navigation, and stage buttons that
 * open only when unlocked and pick a ground by stage range.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void FirstLaunchShowsThePickerAndEnglishIsSaved () {
		Host.Load("first");
		Host.Frame();
		languageSelect select = Host.Find<languageSelect>();
		Assert.True(select.containerLanguage.activeSelf);
		Assert.False(select.containerLoading.activeSelf);

		select.chooseEn();
		Assert.Equal("129", PlayerPrefs.GetString("stgs"));
		Assert.Equal("English", Localization.language);
		Assert.Equal("menu", Application.loadedLevelName);

		// Clear leaves PlayerPrefs alone, so the relaunch finds the saved settings, and the first
		// frame's level request replaces languageSelect with menuManage.
		Host.Clear();
		Host.Load("first");
		Host.Frame();
		Assert.Single(Object.FindObjectsOfType<menuManage>());
		Assert.Empty(Object.FindObjectsOfType<languageSelect>());
	}

	[Fact]
	public void OnlyJapaneseStartsTheAdServiceAndOpensMoreApps () {
		// appCCloud is static and outlives scenes, so it is reset here to prove this Load is what
		// creates it.
		appcManage.appCCloud = null;
		Host.Load("first");
		Assert.NotNull(appcManage.appCCloud);
		Assert.True(Host.Find<appcManage>().gameObject.dontDestroyOnLoad);
		Host.Load("menu");
		Assert.Contains("appC: ad view opened", Output(() => Host.Find<menuManage>().openAdsView()));

		Host.Clear();
		appcManage.appCCloud = null;
		// With gameLang 1, the service is not started, appcManage is not kept, and openAdsView
		// prints nothing.
		varMan.gameLang = 1;
		Host.Load("first");
		Assert.Null(appcManage.appCCloud);
		Assert.False(Host.Find<appcManage>().gameObject.dontDestroyOnLoad);
		Host.Load("menu");
		Assert.Equal("", Output(() => Host.Find<menuManage>().openAdsView()));
	}

	[Fact]
	public void MenuStartRestoresProgressSettingsAndTheLastPage () {
		// 37 flags, one per stage number starting at index 1; here only stage 1 is cleared.
		PlayerPrefs.SetString("scf", "01" + new string('0', 35));
		varMan.autoOpenMenu = true;
		varMan.curretViewPage = 2;
		menuManage menu = null;
		string played = Output(() => menu = Menu("005"));
		Assert.Matches("sound: bgm[012] \\(looped\\)", played);
		Assert.Equal("01" + new string('0', 35), varMan.clearStageData);
		Assert.Equal("Japanese", Localization.language);
		Assert.Equal("ひかえめ", menu.configGraLabel.text);
		Assert.Equal("5", menu.configSndLabel.text);
		// The 5 in "005" shows up as label "5" and as volume 0.5.
		Assert.Equal(0.5f, AudioListener.volume, 3);
		// autoOpenMenu with curretViewPage 2 opens on the third page fade, twPage03, and
		// autoOpenMenu is consumed.
		Assert.Equal(1, menu.menuAlpha.value);
		Assert.Equal(0, menu.twPage01.value);
		Assert.Equal(1, menu.twPage03.value);
		Assert.False(varMan.autoOpenMenu);
		Assert.True(menu.moreAppBtn.activeSelf);

		// The saved progress is read only at the first menu start.
		PlayerPrefs.SetString("scf", new string('0', 37));
		Host.Load("menu");
		Host.Frame();
		Assert.Equal("01" + new string('0', 35), varMan.clearStageData);
	}

	[Fact]
	public void SettingsStayInTheirBoundsAndAreSaved () {
		menuManage menu = Menu("129");
		// Starting from High, each Left step goes to Mid, then Low, and then stays at Low.
		string[] quality = { "Mid", "Low", "Low" };
		for (int i = 0; i < 3; i++) {
			menu.configGraLeft();
			Assert.Equal(quality[i], menu.configGraLabel.text);
		}
		Assert.Equal(0, varMan.graphicQuality);
		menu.configGraRight();
		menu.configGraRight();
		menu.configGraRight();
		Assert.Equal("High", menu.configGraLabel.text);
		Assert.Equal(2, varMan.graphicQuality);

		// The volume is already 9, which Right doesn't raise; ten Lefts stop at 0.
		menu.configSndRight();
		Assert.Equal("9", menu.configSndLabel.text);
		for (int i = 0; i < 10; i++) menu.configSndLeft();
		Assert.Equal("0", menu.configSndLabel.text);
		Assert.Equal(0, AudioListener.volume);

		// The steppers change only memory until configSaveData writes "120".
		Assert.Equal("129", PlayerPrefs.GetString("stgs"));
		menu.configSaveData();
		Assert.Equal("120", PlayerPrefs.GetString("stgs"));
	}

	[Fact]
	public void StagePagesFadeAndTheManualWraps () {
		menuManage menu = Menu("129");
		// Four Rights from page 0 stop at 3, the last of the four fades.
		for (int i = 0; i < 4; i++) menu.pageRight();
		Assert.Equal(3, varMan.curretViewPage);
		Assert.Equal(new float[] { 0, 0, 0, 1 }, new float[] { menu.twPage01.value, menu.twPage02.value, menu.twPage03.value, menu.twPage04.value });
		for (int i = 0; i < 4; i++) menu.pageLeft();
		Assert.Equal(0, varMan.curretViewPage);
		Assert.Equal(new float[] { 1, 0, 0, 0 }, new float[] { menu.twPage01.value, menu.twPage02.value, menu.twPage03.value, menu.twPage04.value });

		// The manual pages wrap: the seventh press shows page 0 again, since 7 % 7 is 0.
		for (int page = 1; page <= 7; page++) {
			menu.manualNext();
			for (int i = 0; i < menu.manualPages.Length; i++) Assert.Equal(i == page % 7, menu.manualPages[i].activeSelf);
		}
	}

	[Fact]
	public void OpenStagesLoadTheStageAndLockedOnesDoNothing () {
		// Stages 1 and 5 are cleared. Stage 9 reads flag 5 and opens; stage 8 reads flag 4 and
		// stays locked.
		varMan.clearStageData = "01000" + "1" + new string('0', 31);
		Menu("129");
		GameObject stage1 = Host.Named("1"), stage8 = Host.Named("8"), stage9 = Host.Named("9");
		// No frames have passed yet, so this click loads nothing.
		stage1.SendMessage("OnClick");
		Assert.Null(Application.loadedLevelName);

		// After 125 frames, 2.5 s, clicks take effect and the cleared and locked looks are in
		// place; a locked button is dimmed to red 0.5.
		Host.Frames(125);
		Assert.True(stage1.GetComponent<stageSelectBtns>().clearText.activeSelf);
		Assert.False(stage9.GetComponent<stageSelectBtns>().clearText.activeSelf);
		Assert.Equal(0.5f, stage8.GetComponent<UIButton>().defaultColor.r);
		stage8.SendMessage("OnClick");
		Assert.Null(Application.loadedLevelName);

		// Stage 9 plays effect 2, records stage 9 and ground 2, and asks for the main scene.
		Assert.Contains("sound: se2 (once)", Output(() => stage9.SendMessage("OnClick")));
		Assert.Equal(9, varMan.stageNumber);
		Assert.Equal(2, varMan.groundNumber);
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void StageLockReadsIndexNMinus4UnlessAllOpen () {
		Menu("129");
		Host.Frames(125);
		// With nothing cleared, stage 5 is locked while stage 4 opens.
		Host.Named("5").SendMessage("OnClick");
		Assert.Null(Application.loadedLevelName);
		Host.Named("4").SendMessage("OnClick");
		Assert.Equal("main", Application.loadedLevelName);

		Host.Clear();
		varMan.allOpenMode = true;
		Menu("129");
		Host.Frames(125);
		Host.Named("36").SendMessage("OnClick");
		Assert.Equal("main", Application.loadedLevelName);
	}

	/// <summary>
	/// Sample stages sit at the edges of the ranges; for example, 14 picks ground 2 and 15 picks
	/// ground 3.
	/// </summary>
	[Theory]
	[InlineData(1, 0)]
	[InlineData(8, 1)]
	[InlineData(14, 2)]
	[InlineData(15, 3)]
	[InlineData(30, 4)]
	[InlineData(31, 5)]
	public void EachStageRangePicksItsGround (int stage, int ground) {
		varMan.allOpenMode = true;
		Menu("129");
		Host.Frames(125);
		Host.Named(stage.ToString()).SendMessage("OnClick");
		Assert.Equal(ground, varMan.groundNumber);
	}
}
