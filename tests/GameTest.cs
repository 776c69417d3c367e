using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new run of the game: no objects, no saved data, varMan's first values.
/// </summary>
public abstract class GameTest {

	protected GameTest () {
		Host.Clear();
		PlayerPrefs.DeleteAll();
		typeof(varMan).TypeInitializer.Invoke(null, null);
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

	protected static T Add<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}
}
