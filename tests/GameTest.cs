// Fixture for every test: a fresh save folder and a fresh scene per test, one test at a time
// (the game keeps static state), with typed input as the player gives it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable {

	protected readonly string saveFolder;

	// What the engine reports on standard error: an exception a game method threw fails the test.
	readonly StringWriter errors = new StringWriter();

	/// <summary>The App state the scene loads in: PUBLISH, as shipped, unless a test needs the test buttons.</summary>
	protected bool development;

	protected GameTest() : this(false) { }

	protected GameTest(bool development) {
		this.development = development;
		saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(saveFolder);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
		Console.SetError(errors);
		Load();
	}

	/// <summary>A fresh scene on the current save folder, run until the HOME menu is up.</summary>
	protected void Load() {
		EngineLoop.UnloadScene();
		ClearStaticEvents();
		GameScene.Load(development);
		Frames(3);
	}

	/// <summary>A new program starts with no listeners on the game's static events, as a new process does.</summary>
	static void ClearStaticEvents() {
		foreach (Type t in typeof(MainStarter).Assembly.GetTypes()) {
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly) f.SetValue(null, null);
		}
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
		string thrown = string.Join("\n", Regex.Matches(errors.ToString(), @"(?m)^[\w.]+Exception: .*(\n  .*)?").Select(m => m.Value));
		Assert.True(thrown.Length == 0, thrown);
	}
}
