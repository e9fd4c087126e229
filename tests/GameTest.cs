// Fixture for every test: a fresh save folder and a fresh scene per test, one test at a time
// (the game keeps static state), with typed input as the player gives it.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {

	protected readonly string saveFolder;

	protected GameTest() {
		saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(saveFolder);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
		Load();
	}

	/// <summary>A fresh scene on the current save folder, run until the HOME menu is up.</summary>
	protected void Load() {
		EngineLoop.UnloadScene();
		GameScene.Load(false);
		Frames(3);
	}

	/// <summary>Closes the program (saving on quit) and starts it again on the same save folder.</summary>
	protected void Restart() {
		EngineLoop.Quit();
		Load();
	}

	/// <summary>Any typed command (see README); returns its answer.</summary>
	protected string Do(string command) {
		return TypedInput.Run(command);
	}

	protected void Click(string name) { Expect("clicked", "click " + name); }

	protected void Press(string name) { Expect("pressed", "press " + name); }

	protected void Release(string name) { Expect("released", "release " + name); }

	protected void Wait(float seconds) { EngineLoop.RunSeconds(seconds); }

	protected void Frames(int count) { for (int i = 0; i < count; i++) EngineLoop.Frame(); }

	protected string Show() { return TypedInput.Show(); }

	void Expect(string start, string command) {
		string answer = Do(command);
		Assert.True(answer.StartsWith(start), command + ": " + answer);
	}

	public virtual void Dispose() {
		EngineLoop.UnloadScene();
		try { Directory.Delete(saveFolder, true); } catch (Exception) { }
	}
}
