/*
 * Simulates the engine's main loop for tests. Host remembers which objects have already had Awake
 * and Start. Each Frame sends those once, then sends FixedUpdate, Update and LateUpdate to every
 * active object, with a fixed 0.02 s step. A script asks for a scene by setting
 * Application.loadedLevelName. Frame takes that request at its end, and Load swaps the scene,
 * building it through Scenes and sending only Awake, so Start arrives on the next Frame. Scenes
 * builds each scene's objects by hand, wiring the public fields the scripts read, and registers
 * the main scene's prefabs for Resources.Load.
 */
using Console = System.Console;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part: builds each scene's objects, sends Awake, Start and the frame messages,
/// and loads the scene a script asks for.
/// </summary>
public static class Host {
	/// <summary>
	/// Objects that have already had Awake. Entries are added by Send and never removed, not even
	/// by Clear, so an object is awoken at most once for the whole run.
	/// </summary>
	static HashSet<GameObject> awoken = new HashSet<GameObject>();
	/// <summary>
	/// Works like awoken, but for Start.
	/// </summary>
	static HashSet<GameObject> started = new HashSet<GameObject>();

	public static void Frame () {
		// Fixed step: 50 frames make one second and 125 make 2.5 s, which is how tests turn waits
		// into frame counts.
		Time.deltaTime = 0.02f;
		// Awake goes before Start in the same frame, so an object created by a script during the
		// last frame gets both now, in that order.
		Send("Awake", awoken);
		Send("Start", started);
		foreach (string message in new string[] { "FixedUpdate", "Update", "LateUpdate" }) {
			Send(message, null);
		}
		// The level request is taken only after every message of the frame. It is cleared before
		// Load, so a request made during the new scene's Awake survives for the next Frame.
		// Example: on a relaunch with saved settings, the first scene asks for menu during this
		// frame, and the menu is built right here.
		if (Application.loadedLevelName != null) {
			string level = Application.loadedLevelName;
			Application.loadedLevelName = null;
			Load(level);
		}
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++) Frame();
	}

	static void Send (string message, HashSet<GameObject> once) {
		// Works on a snapshot of the current objects. Inactive objects are skipped before the once
		// set is touched, so a hidden object gets Awake or Start only when it is first seen
		// active. once.Add returns false for an object already in the set, and that object is
		// skipped.
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) {
			if (!go.activeSelf || (once != null && !once.Add(go))) continue;
			go.SendMessage(message);
		}
	}

	// The current scene's objects go, except those kept with DontDestroyOnLoad.
	public static void Load (string level) {
		Console.WriteLine("scene: " + level);
		// Objects marked dontDestroyOnLoad survive, such as the first scene's SoundManager.
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) {
			if (!go.dontDestroyOnLoad) Object.Destroy(go);
		}
		// Any other name, such as "first", falls through to the first scene.
		if (level == "menu") Scenes.MenuScene();
		else if (level == "main") Scenes.MainScene();
		else Scenes.FirstScene();
		// Only Awake is sent here; Start waits for the next Frame, so tests run a Frame before
		// checking anything set at Start.
		Send("Awake", awoken);
	}

	public static void Clear () {
		// Unlike Load, this also destroys kept objects and drops a pending level request. It
		// leaves the awoken and started sets and all static script state as they are.
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) Object.Destroy(go);
		Application.loadedLevelName = null;
	}

	public static T Find<T> () where T : Object {
		// Returns the first match. With no match the index fails, so callers must be sure one
		// exists.
		return Object.FindObjectsOfType<T>()[0];
	}

	public static GameObject Named (string name) {
		// Returns the first object with exactly this name, or null. Names like ground0 don't match
		// "ground".
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) if (go.name == name) return go;
		return null;
	}

	public static void Tap (float x, float y) {
		// One touch in the Ended phase lasts exactly one frame and is then removed, so scripts see
		// a single completed tap at (x, y).
		Input.touches = new Touch[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Ended } };
		Frame();
		Input.touches = new Touch[0];
	}
}

/// <summary>
/// The three scenes, built with just the objects and public fields the scripts use.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Creates a named object that holds one new T.
	/// </summary>
	public static T Add<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// The object is built inactive, so Send gives it no messages until a script activates it.
	/// </summary>
	static GameObject Hidden (string name) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	public static void FirstScene () {
		languageSelect select = Add<languageSelect>("languageSelect");
		// The picker starts hidden and the loading container shown; languageSelect switches them,
		// as the menu tests check after one frame.
		select.containerLanguage = Hidden("containerLanguage");
		select.containerLoading = new GameObject("containerLoading");

		SoundManager sound = Add<SoundManager>("SoundManager");
		// Clips are named se0, se1 and so on, the names that appear in the sound output, so tests
		// can tell which index played.
		for (int i = 0; i < sound.se.Length; i++) sound.se[i] = new AudioClip { name = "se" + i };
		for (int i = 0; i < sound.bgm.Length; i++) sound.bgm[i] = new AudioClip { name = "bgm" + i };

		Add<appcManage>("appcManage");
	}

	public static void MenuScene () {
		menuManage menu = Add<menuManage>("menuManage");
		menu.pivotTransform = new GameObject("pivot").transform;
		menu.configGraLabel = Add<UILabel>("configGraLabel");
		menu.configSndLabel = Add<UILabel>("configSndLabel");
		menu.menuAlpha = Add<TweenAlpha>("menuAlpha");
		menu.twPage01 = Add<TweenAlpha>("page01");
		menu.twPage02 = Add<TweenAlpha>("page02");
		menu.twPage03 = Add<TweenAlpha>("page03");
		menu.twPage04 = Add<TweenAlpha>("page04");
		for (int i = 0; i < menu.manualPages.Length; i++) {
			// Only manual page 0 starts visible.
			menu.manualPages[i] = i == 0 ? new GameObject("manual0") : Hidden("manual" + i);
		}
		menu.moreAppBtn = Hidden("moreAppBtn");

		// Stage buttons 1 to 36 are named by their number so Host.Named("9") finds them. Each has
		// a UIButton and a hidden clearText.
		for (int n = 1; n <= 36; n++) {
			stageSelectBtns btn = Add<stageSelectBtns>(n.ToString());
			btn.gameObject.AddComponent<UIButton>();
			btn.clearText = Hidden("clearText" + n);
		}
	}

	public static void MainScene () {
		Camera cam = Add<Camera>("mainCamera");
		// The camera looks straight down from height 100, and tapped tools start from this height.
		cam.transform.position = new Vector3(0, 100, 0);
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);

		gameManage game = Add<gameManage>("gameManage");
		game.restBombLabel = Add<UILabel>("restBombLabel");
		game.restShakeLabel = Add<UILabel>("restShakeLabel");
		game.titleLabel = Add<UILabel>("titleLabel");
		game.twClear = Add<TweenAlpha>("twClear");
		game.twFailed = Add<TweenAlpha>("twFailed");
		game.twItemGetAlert = Add<TweenAlpha>("twItemGetAlert");
		game.effBloom = cam.gameObject.AddComponent<UnityStandardAssets.ImageEffects.Bloom>();
		game.effVignette = cam.gameObject.AddComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
		game.picaVoxcelParticle = Hidden("picaVoxcelParticle");
		// grounds, stages and hints all start hidden, so only the ones gameManage activates are
		// shown.
		for (int i = 0; i < game.grounds.Length; i++) game.grounds[i] = Hidden("ground" + i);
		for (int i = 0; i < game.stages.Length; i++) game.stages[i] = Hidden("stage" + i);
		for (int i = 0; i < game.hints.Length; i++) game.hints[i] = Hidden("hint" + i);
		game.showHintBtn = new GameObject("showHintBtn");
		game.hintPictureSprite = Add<UISprite>("hintPicture");
		game.hintPreText = new GameObject("hintPreText");
		for (int i = 0; i < game.btnSprite.Length; i++) game.btnSprite[i] = Add<UIButton>("btn" + (i + 1));

		playerTouchAction player = Add<playerTouchAction>("playerBase");
		player.myMainCam = cam;
		player.pivotTransform = new GameObject("pivot").transform;
		// Element 0 is the left rotate button and element 1 the right; both turn the same pivot
		// the player uses.
		player.camRotBtns = new GameObject[2];
		for (int i = 0; i < player.camRotBtns.Length; i++) {
			camRotateBtn rotate = Add<camRotateBtn>(i == 0 ? "camRotateLeft" : "camRotateRight");
			rotate.isLeft = i == 0;
			rotate.mainCamTransform = player.pivotTransform;
			player.camRotBtns[i] = rotate.gameObject;
		}

		GameObject star = new GameObject("star");
		star.transform.position = new Vector3(25, 3, 0);
		star.AddComponent<PicaVoxel.Volume>();
		star.AddComponent<Rigidbody>();
		star.AddComponent<starScript>();
		// This plain "ground" object is what the landing tests collide the star with; it is
		// separate from ground0 and the rest.
		new GameObject("ground");

		// Each index doubles as itemType. Only index 1, the bomb, gets an Exploder and
		// isExplosion.
		string[] prefabs = { "bushPrefab", "bombPrefab", "shakePrefab" };
		for (int i = 0; i < prefabs.Length; i++) {
			GameObject prefab = new GameObject(prefabs[i]);
			// Prefabs are kept far below the scene; copies are placed where Object.Instantiate is
			// told.
			prefab.transform.position = new Vector3(0, -1000, 0);
			prefab.AddComponent<Rigidbody>();
			prefab.AddComponent<SphereCollider>();
			if (i == 1) prefab.AddComponent<PicaVoxel.Exploder>();
			explosionObjects item = prefab.AddComponent<explosionObjects>();
			item.myRenderer = prefab.AddComponent<MeshRenderer>();
			item.myTrail = prefab.AddComponent<TrailRenderer>();
			item.itemType = i;
			item.isExplosion = i == 1;
			// Registered by name so Resources.Load returns this object.
			Resources.prefabs[prefabs[i]] = prefab;
		}
	}
}
