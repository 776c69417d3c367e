using Console = System.Console;
using UnityEngine;

/// <summary>
/// Plays one session as a phone user would: English is chosen, stage 1 is played with the touch
/// tool until it is cleared, and the menu shows it cleared. A tap on an NGUI button calls what the
/// button calls; a tap on the play area goes through Input's touches.
/// </summary>
public static class Program {

	public static int Main () {
		Application.isMobilePlatform = true;
		Host.Load("first");
		Host.Frame();
		Console.WriteLine("language picker shown: " + Host.Find<languageSelect>().containerLanguage.activeSelf);

		Console.WriteLine("tap: English");
		Host.Find<languageSelect>().chooseEn();
		Console.WriteLine("saved settings: " + PlayerPrefs.GetString("stgs") + ", language: " + Localization.language);
		Host.Frame();

		Host.Frames(130);
		GameObject stage1 = Host.Find<stageSelectBtns>().gameObject;
		Console.WriteLine("tap: stage " + stage1.name);
		stage1.SendMessage("OnClick");
		Console.WriteLine("stageNumber " + varMan.stageNumber + ", groundNumber " + varMan.groundNumber);
		Host.Frame();

		gameManage game = Host.Find<gameManage>();
		Host.Frame();
		Console.WriteLine("title: " + game.titleLabel.text + ", bombs " + game.restBombLabel.text + ", shakes " + game.restShakeLabel.text);
		Console.WriteLine("tap: touch tool");
		game.btn2touch();
		Console.WriteLine("tool " + varMan.curretChooseTools + ", button sprite " + game.btnSprite[1].normalSprite);

		Console.WriteLine("tap: the screen at (360, 640)");
		Host.Tap(360, 640);
		explosionObjects push = Host.Named("bushPrefab(Clone)").GetComponent<explosionObjects>();
		Console.WriteLine("push fired from " + push.transform.position + " with velocity " + push.GetComponent<Rigidbody>().velocity);

		GameObject star = Host.Find<starScript>().gameObject;
		Console.WriteLine("the push hits the star");
		push.gameObject.SendMessage("OnCollisionEnter", new Collision(star));
		star.SendMessage("OnCollisionEnter", new Collision(push.gameObject));
		star.transform.position = new Vector3(5, 0.5f, 3);
		Console.WriteLine("the star lands at " + star.transform.position + " on the ground");
		star.SendMessage("OnCollisionEnter", new Collision(Host.Named("ground")));

		while (game.twClear.value < 1) Host.Frame();
		Console.WriteLine("gameState " + varMan.gameState + ": clear banner shown");

		Console.WriteLine("tap: return to menu");
		game.gameReturnMenu();
		Host.Frame();
		Console.WriteLine("clearStageData " + varMan.clearStageData + ", saved " + PlayerPrefs.GetString("scf"));
		Host.Frames(130);
		Console.WriteLine("stage 1 shown as cleared: " + Host.Find<stageSelectBtns>().clearText.activeSelf);
		return 0;
	}
}
