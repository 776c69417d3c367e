using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new run of the game: no objects, no saved data, varMan's first values.
/// </summary>
public abstract class GameTest {
	static Dictionary<FieldInfo, object> firstState = typeof(varMan).GetFields().ToDictionary(f => f, f => f.GetValue(null));

	protected GameTest () {
		Host.Clear();
		PlayerPrefs.DeleteAll();
		foreach (FieldInfo f in firstState.Keys) f.SetValue(null, firstState[f]);
		Input.touches = new Touch[0];
		Input.mouseHeld = Input.mousePressed = false;
		Input.keysPressed.Clear();
		Application.isMobilePlatform = false;
		Time.deltaTime = 0.02f;
	}

	// What the scripts and stand-ins write to the console while the action runs.
	protected static string Output (Action action) {
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return written.ToString();
	}

	// The menu, reached from the first scene with the settings saved.
	protected static menuManage Menu (string settings) {
		PlayerPrefs.SetString("stgs", settings);
		Host.Load("first");
		Host.Frames(2);
		return Host.Find<menuManage>();
	}

	// A stage, reached with the first scene's sound kept; Start has run.
	protected static gameManage Stage (int stage, int ground) {
		Host.Load("first");
		varMan.stageNumber = stage;
		varMan.groundNumber = ground;
		Host.Load("main");
		Host.Frame();
		return Host.Find<gameManage>();
	}
}
