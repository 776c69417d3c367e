/*
 * Plays the main scene through Host and checks gameManage and the touch scripts. Covers stage
 * start resetting counters and applying graphics quality, the HUD labels, the alert and result
 * sounds, tool buttons, retry and return with saved clears, hints, the camera lock, panning,
 * firing tools from taps or the mouse, held rotation and pinch zoom. Timings are frame counts at
 * 0.02 s. A requested scene is built at the end of one frame and started in the next, so tests run
 * frames before looking at a reloaded scene and then fetch its objects again.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StageTests : GameTest {

	/// <summary>
	/// Instantiated copies carry the "(Clone)" suffix, which is how fired tools are told apart from
	/// scene objects.
	/// </summary>
	static List<GameObject> Shots () {
		List<GameObject> shots = new List<GameObject>();
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) if (go.name.EndsWith("(Clone)")) shots.Add(go);
		return shots;
	}

	static int Count (string text, string part) {
		// Counts pieces minus one: "a se3 b se3" splits into three pieces, giving a count of two.
		return text.Split(part).Length - 1;
	}

	[Theory]
	[InlineData(0, false, false)]
	[InlineData(1, false, true)]
	[InlineData(2, true, true)]
	public void StageStartResetsStateAppliesQualityAndShowsTheStage (int quality, bool effects, bool particles) {
		// The counters are set to non-zero values before Stage, so the zero sum proves they were
		// reset.
		varMan.graphicQuality = quality;
		varMan.toolsRestBomb = 4;
		varMan.gameState = 2;
		varMan.curretChooseTools = 3;
		gameManage game = Stage(12, 2);
		Assert.Equal(0, varMan.toolsRestBomb + varMan.gameState + varMan.curretChooseTools);
		Assert.Equal(effects, game.effBloom.enabled);
		Assert.Equal(effects, game.effVignette.enabled);
		// Quality 0 shows neither effect; 1 adds voxel particles; 2 adds Bloom and the vignette as
		// well.
		Assert.Equal(particles, game.picaVoxcelParticle.activeSelf);
		Assert.Equal("[ STAGE 12 ]", game.titleLabel.text);
		// stages is indexed by the stage number itself, so stage 12 shows stages[12]; grounds is
		// indexed by the ground number.
		Assert.True(game.grounds[2].activeSelf && game.stages[12].activeSelf);
		Assert.False(game.grounds[0].activeSelf || game.stages[11].activeSelf);
	}

	[Fact]
	public void HudShowsCountsTheAlertAndTheResultOnce () {
		gameManage game = Stage(1, 0);
		varMan.toolsRestBomb = 2;
		varMan.toolsRestShake = 1;
		varMan.showItemGetAlert = true;
		// 100 frames is 2 s: the labels follow the counts, and se3 plays once for the one alert.
		string played = Output(() => Host.Frames(100));
		Assert.Equal("2", game.restBombLabel.text);
		Assert.Equal("1", game.restShakeLabel.text);
		Assert.Equal(1, Count(played, "se3"));
		Assert.Equal(1, game.twItemGetAlert.value);
		// 60 more frames, 1.2 s, fade the alert back out and clear its flag.
		Host.Frames(60);
		Assert.Equal(0, game.twItemGetAlert.value);
		Assert.False(varMan.showItemGetAlert);

		varMan.gameState = 1;
		// A clear plays se4 once over three frames. Switching to a fail afterwards makes no sound,
		// so only one result sound plays.
		played = Output(() => Host.Frames(3));
		Assert.Equal(1, Count(played, "se4"));
		Assert.Equal(1, game.twClear.value);
		varMan.gameState = 2;
		Assert.Equal("", Output(() => Host.Frame()));

		// Retry asks for main. The first of the two frames rebuilds the scene at its end and the
		// second starts it; a fail then plays se5 on the new gameManage, which has to be found
		// again.
		game.gameRetry();
		Host.Frames(2);
		varMan.gameState = 2;
		Assert.Contains("se5", Output(() => Host.Frame()));
		Assert.Equal(1, Host.Find<gameManage>().twFailed.value);
	}

	[Fact]
	public void EachToolButtonChoosesItsToolAndHighlightsOnlyItself () {
		gameManage game = Stage(1, 0);
		System.Action[] buttons = { game.btn1eye, game.btn2touch, game.btn3bomb, game.btn4shake };
		// Pressed from 3 down to 0, so each press moves the choice away from the previous tool.
		// Sprite btn0N gets "_ov" only for the chosen tool.
		for (int tool = 3; tool >= 0; tool--) {
			buttons[tool]();
			Assert.Equal(tool, varMan.curretChooseTools);
			for (int i = 0; i < game.btnSprite.Length; i++) Assert.Equal("btn0" + (i + 1) + (i == tool ? "_ov" : ""), game.btnSprite[i].normalSprite);
		}
	}

	[Fact]
	public void RetryReloadsAndReturnSavesTheClear () {
		gameManage game = Stage(5, 1);
		varMan.gameState = 1;
		// Retry zeroes the state and requests main.
		game.gameRetry();
		Assert.Equal(0, varMan.gameState);
		Assert.Equal("main", Application.loadedLevelName);

		varMan.gameState = 1;
		varMan.curretViewPage = 1;
		// The clear of stage 5 sets flag 5 in memory and in scf. Two frames later the rebuilt menu
		// shows page 1 through twPage02.
		game.gameReturnMenu();
		string cleared = "00000" + "1" + new string('0', 31);
		Assert.Equal(cleared, varMan.clearStageData);
		Assert.Equal(cleared, PlayerPrefs.GetString("scf"));
		Assert.Equal("menu", Application.loadedLevelName);
		Host.Frames(2);
		Assert.Equal(1, Host.Find<menuManage>().twPage02.value);
	}

	[Fact]
	public void ReturnWithoutAClearOrInAllOpenModeSavesNothing () {
		gameManage game = Stage(3, 1);
		varMan.gameState = 2;
		// A fail saves no flag.
		game.gameReturnMenu();
		Assert.Equal(new string('0', 37), varMan.clearStageData);

		varMan.allOpenMode = true;
		varMan.gameState = 1;
		// In all-open mode the clear of stage 3 still marks flag 3 in memory but writes no scf
		// key.
		game.gameReturnMenu();
		Assert.Equal("0001", varMan.clearStageData.Substring(0, 4));
		Assert.False(PlayerPrefs.HasKey("scf"));
	}

	[Fact]
	public void HintShowsAndIsShownAgainAfterRetry () {
		gameManage game = Stage(4, 1);
		// Before the hint is taken, only its button appears.
		game.alreadyGotHint();
		Assert.True(game.showHintBtn.activeSelf);

		game.showHint();
		Assert.True(game.hints[4].activeSelf);
		Assert.Equal("hints4", game.hintPictureSprite.spriteName);
		Assert.False(game.showHintBtn.activeSelf || game.hintPreText.activeSelf);

		// After a retry, alreadyGotHint shows the hint straight away, so the taken hint outlives
		// the reload of the scene.
		game.gameRetry();
		Host.Frame();
		game = Host.Find<gameManage>();
		game.alreadyGotHint();
		Assert.True(game.hints[4].activeSelf);
		Assert.Equal("hints4", game.hintPictureSprite.spriteName);
		Assert.False(game.showHintBtn.activeSelf || game.hintPreText.activeSelf);
	}

	[Fact]
	public void MenuLocksTheCameraAndUnlocks03SecondsAfterClosing () {
		gameManage game = Stage(1, 0);
		// 30 frames pass first. The lock then holds while the menu is open and for 10 frames (0.2
		// s) after closing; by 20 frames (0.4 s) it is released.
		Host.Frames(30);
		game.menuLockStart();
		Host.Frames(10);
		Assert.True(varMan.pivotShiftLock);
		game.menuLockEnd();
		Host.Frames(10);
		Assert.True(varMan.pivotShiftLock);
		Host.Frames(10);
		Assert.False(varMan.pivotShiftLock);
	}

	[Fact]
	public void EyeDragPansAlongThePivotYawAndStaysWithin28 () {
		// Mobile mode makes the scripts read Input.touches; later the test turns it off to use the
		// mouse.
		Application.isMobilePlatform = true;
		Stage(1, 0);
		playerTouchAction player = Host.Find<playerTouchAction>();
		// With the pivot yawed 90°, a 720-pixel drag to the left moves the player 0.84 along -z
		// instead of x, and the rotate buttons stay shown.
		player.pivotTransform.rotation = Quaternion.Euler(0, 90, 0);
		Input.touches = new Touch[] { new Touch { position = new Vector2(720, 640), phase = TouchPhase.Began } };
		Host.Frame();
		Input.touches[0] = new Touch { position = new Vector2(0, 640), phase = TouchPhase.Moved };
		Host.Frame();
		Assert.Equal(0, player.transform.position.x, 3);
		Assert.Equal(-0.84f, player.transform.position.z, 3);
		Assert.True(player.camRotBtns[0].activeSelf && player.camRotBtns[1].activeSelf);

		// Positions out of range are clamped to ±28 on the next frame.
		player.transform.position = new Vector3(40, 0, -40);
		Host.Frame();
		Assert.Equal(28, player.transform.position.x);
		Assert.Equal(-28, player.transform.position.z);
	}

	[Fact]
	public void ToolTapsFireFromTheCameraAndUseACharge () {
		Application.isMobilePlatform = true;
		gameManage game = Stage(1, 0);
		game.btn2touch();
		// A push tap at the screen centre plays se8 and fires bushPrefab from the camera height of
		// 100, downward at -170.
		Assert.Contains("se8", Output(() => Host.Tap(360, 640)));
		Rigidbody push = Shots()[0].GetComponent<Rigidbody>();
		Assert.Equal("bushPrefab(Clone)", push.name);
		Assert.Equal(100, push.transform.position.y);
		Assert.Equal(-170, push.velocity.y, 3);
		Object.Destroy(push.gameObject);

		varMan.toolsRestBomb = 1;
		game.btn3bomb();
		// A bomb tap plays se6, starts at y 50 rather than the camera height, and uses up the only
		// charge.
		Assert.Contains("se6", Output(() => Host.Tap(360, 640)));
		Assert.Equal("bombPrefab(Clone)", Shots()[0].name);
		Assert.Equal(50, Shots()[0].transform.position.y);
		Assert.Equal(0, varMan.toolsRestBomb);
		Object.Destroy(Shots()[0]);

		varMan.toolsRestShake = 1;
		game.btn4shake();
		// Off mobile, a mouse press fires the shake tool the same way and uses its charge.
		Application.isMobilePlatform = false;
		Input.mousePosition = new Vector3(360, 640, 0);
		Input.mousePressed = true;
		Host.Frame();
		Assert.Equal("shakePrefab(Clone)", Shots()[0].name);
		Assert.Equal(-170, Shots()[0].GetComponent<Rigidbody>().velocity.y, 3);
		Assert.Equal(0, varMan.toolsRestShake);
	}

	[Fact]
	public void TapsOutsideThePlayAreaOnSkyOrWithoutChargeFireNothing () {
		Application.isMobilePlatform = true;
		gameManage game = Stage(1, 0);
		game.btn2touch();
		// Taps at y 250 and 1090 fall outside the play area, and the bomb has no charge after
		// stage start. With the camera at height 301 even a centre tap fires nothing, while at 299
		// it fires one.
		Host.Tap(360, 250);
		Host.Tap(360, 1090);
		game.btn3bomb();
		Host.Tap(360, 640);
		Host.Find<Camera>().transform.position = new Vector3(0, 301, 0);
		game.btn2touch();
		Host.Tap(360, 640);
		Assert.Empty(Shots());

		Host.Find<Camera>().transform.position = new Vector3(0, 299, 0);
		Host.Tap(360, 640);
		Assert.Single(Shots());
	}

	[Fact]
	public void MouseDragPansTheCamera () {
		Stage(1, 0);
		playerTouchAction player = Host.Find<playerTouchAction>();
		// Pressed at 640 and then held while moving to 0: the 640-pixel drag down pans the player
		// 0.8 along +z with the default pivot.
		Input.mousePosition = new Vector3(360, 640, 0);
		Input.mousePressed = Input.mouseHeld = true;
		Host.Frame();
		Input.mousePressed = false;
		Input.mousePosition = new Vector3(360, 0, 0);
		Host.Frame();
		Assert.Equal(0.8f, player.transform.position.z, 3);
	}

	[Fact]
	public void HeldRotateButtonTurnsThePivotAndLocksUntilReleased () {
		Stage(1, 0);
		Host.Frames(30);
		playerTouchAction player = Host.Find<playerTouchAction>();
		// Held for 50 frames (1 s), the pivot turns to yaw 40 and the lock stays on.
		player.camRotBtns[0].SendMessage("OnPress", true);
		Host.Frames(50);
		Assert.True(varMan.pivotShiftLock);
		Assert.Equal(40, player.pivotTransform.rotation.eulerAngles.y, 1);

		// After release the yaw holds, and the lock lasts past 20 frames and ends by 30.
		player.camRotBtns[0].SendMessage("OnPress", false);
		Host.Frames(20);
		Assert.True(varMan.pivotShiftLock);
		Host.Frames(10);
		Assert.False(varMan.pivotShiftLock);
		Assert.Equal(40, player.pivotTransform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void PinchZoomsWithinItsRangeAndTheCameraFollows () {
		flickManage flick = Scenes.Add<flickManage>("flick");
		flick.debugLabel = Scenes.Add<UILabel>("debugLabel");
		flick.mainCamTransform = new GameObject("zoomCamera").transform;
		flick.mainCamTransform.localPosition = new Vector3(0, 0, -100);
		// Two touches 300 pixels apart move to 100 apart. Zoom moves one unit a frame, from -100
		// to -110 in 10 frames, and stops at -190.
		Input.touches = new Touch[] { new Touch { position = new Vector2(100, 600) }, new Touch { position = new Vector2(400, 600) } };
		Host.Frame();
		Input.touches[1].position = new Vector2(200, 600);
		Host.Frames(10);
		Assert.Equal(-110, flick.mainCamTransform.localPosition.z, 3);
		Assert.Equal("200", flick.debugLabel.text);
		Host.Frames(100);
		Assert.Equal(-190, flick.mainCamTransform.localPosition.z, 3);

		Input.touches = new Touch[0];
		Host.Frame();
		// A new pinch spreading from 30 to 300 pixels moves the zoom the other way, from -190 to
		// -185 in 5 frames.
		Input.touches = new Touch[] { new Touch { position = new Vector2(100, 600) }, new Touch { position = new Vector2(130, 600) } };
		Host.Frame();
		Input.touches[1].position = new Vector2(400, 600);
		Host.Frames(5);
		Assert.Equal(-185, flick.mainCamTransform.localPosition.z, 3);

		camControl follow = Scenes.Add<camControl>("followCamera");
		follow.playerBase = new GameObject("player");
		follow.playerBase.transform.position = new Vector3(10, 0, -5);
		Host.Frame();
		// After one frame, the follow camera sits at (2, 2.5, -1) for a player at (10, 0, -5).
		Assert.Equal(new Vector3(2, 2.5f, -1).ToString(), follow.transform.position.ToString());
	}
}
