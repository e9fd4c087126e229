// The start program: does the engine's part. Loads the scene, runs the frame loop and answers
// typed commands, one a line, standing in for the touch screen (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads the app state from a --development argument or the APP_STATE environment variable (any
/// case), builds the scene, runs three frames, then answers commands read one per line from
/// standard input until quit or end of input. TypedInput.Run parses each command, finds the named
/// active object, sends it the matching UI message and runs one frame so the answer follows the
/// result; Show walks the whole hierarchy for visible labels, sprites and bars. A failing command
/// prints its exception and the loop goes on; EngineLoop.Quit runs once at the end.
/// </summary>
public static class Program {

	public static int Main(string[] args) {
		bool development = Array.IndexOf(args, "--development") >= 0
			|| string.Equals(Environment.GetEnvironmentVariable("APP_STATE"), "DEVELOPMENT", StringComparison.OrdinalIgnoreCase);
		GameScene.Load(development);
		for (int i = 0; i < 3; i++) EngineLoop.Frame();
		Console.WriteLine("ready (" + (development ? "DEVELOPMENT" : "PUBLISH") + "), " + TypedInput.Where()
			+ "; commands: click, press, release, drag, type, select, tilt, wait, show, quit");

		string line;
		while ((line = Console.ReadLine()) != null) {
			line = line.Trim();
			// Blank lines and lines starting with # are skipped, so a piped command script can
			// carry its own notes.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (line == "quit") break;
			// Each command's exception is caught and printed, so one bad command does not end the
			// session.
			try {
				Console.WriteLine(TypedInput.Run(line));
			} catch (Exception e) {
				Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			}
		}
		EngineLoop.Quit();
		Console.WriteLine("quit: saved and closed");
		return 0;
	}
}

/// <summary>Typed commands on the running scene; the tests use it too.</summary>
public static class TypedInput {

	/// <summary>Runs one command (all but quit) and returns its answer.</summary>
	public static string Run(string line) {
		// At most three parts, so the last keeps its spaces: "type NameInput my car" gives the
		// name NameInput and the text "my car".
		string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.None);
		string cmd = parts[0];
		if (cmd == "show") return Show();
		if (cmd == "wait") {
			float seconds;
			if (parts.Length < 2 || !TryFloat(parts[1], out seconds)) return "usage: wait SECONDS";
			// Unlike the other commands, wait does not run one extra frame; EngineLoop.RunSeconds
			// advances the loop by the given time.
			EngineLoop.RunSeconds(seconds);
			return "waited " + parts[1] + " s";
		}
		if (cmd == "tilt") {
			float x;
			if (parts.Length < 2 || !TryFloat(parts[1], out x)) return "usage: tilt X";
			// Only the x axis of the tilt is set; y and z are reset to 0 each time.
			Input.acceleration = new Vector3(x, 0, 0);
			return Frame("tilted " + parts[1]);
		}
		if (cmd != "click" && cmd != "press" && cmd != "release" && cmd != "drag" && cmd != "type" && cmd != "select")
			return "unknown command " + cmd + " (click, press, release, drag, type, select, tilt, wait, show, quit)";
		if (parts.Length < 2) return "usage: " + cmd + " NAME" + (cmd == "drag" ? " DX" : cmd == "type" ? " TEXT" : cmd == "select" ? " VALUE" : "");

		string name = parts[1];
		// A missing argument becomes empty: type then clears the field, select sets an empty
		// value, and drag fails to parse and answers its usage.
		string arg = parts.Length > 2 ? parts[2] : "";
		GameObject go = GameObject.Find(name);
		if (go == null) return "no active object " + name;
		switch (cmd) {
		case "click":
			// DontRequireReceiver means an object with no OnClick handler still answers "clicked",
			// with nothing else changed.
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			return Frame("clicked " + name);
		case "press":
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			return Frame("pressed " + name);
		case "release":
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			return Frame("released " + name);
		case "drag":
			float dx;
			if (!TryFloat(arg, out dx)) return "usage: drag NAME DX";
			go.SendMessage("OnDrag", new Vector2(dx, 0), SendMessageOptions.DontRequireReceiver);
			return Frame("dragged " + name + " " + arg);
		case "type":
			UIInput input = go.GetComponent<UIInput>();
			if (input == null) return "no input field on " + name;
			input.value = arg;
			return Frame("typed '" + arg + "' into " + name);
		// Only select reaches this branch, since the command was checked against the six names
		// above.
		default:
			UIPopupList popup = go.GetComponent<UIPopupList>();
			if (popup == null) return "no popup list on " + name;
			popup.value = arg;
			return Frame("selected " + arg + " on " + name);
		}
	}

	/// <summary>The current screen and menu.</summary>
	public static string Where() {
		UI_MainManager ui = UI_MainManager.Instance;
		return "screen " + ui.uiScreenManager.currentScreen + ", menu " + ui.uiMenuManager.currentMenu;
	}

	/// <summary>The screen and menu, the menu music and engine sound, then each visible label, sprite and bar, in hierarchy order.</summary>
	public static string Show() {
		StringBuilder sb = new StringBuilder(Where());
		Line(sb, "menu music", OnOff(UnityEngine.Object.FindObjectOfType<SoundManager>().menuAudio));
		Line(sb, "engine sound", OnOff(Management.Instance.vehicleManager.playerVehicle.audioParentObject));
		// Walking starts only from roots, so each active object is reached once, through its
		// parent, in hierarchy order.
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>()) {
			if (t.parent == null) Walk(t, sb);
		}
		return sb.ToString();
	}

	static void Walk(Transform t, StringBuilder sb) {
		GameObject go = t.gameObject;
		// An inactive object hides its whole subtree, even children that are active themselves.
		if (!go.activeSelf) return;
		UILabel label = go.GetComponent<UILabel>();
		// Newlines become " | " so each entry stays on one output line.
		if (label != null && label.enabled) Line(sb, go.name, (label.text ?? "").Replace("\n", " | "));
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null && sprite.enabled) {
			Color c = sprite.color;
			string s = "sprite #" + Hex(c.r) + Hex(c.g) + Hex(c.b);
			if (c.a < 1f) s += " alpha " + Num(c.a);
			if (sprite.fillAmount < 1f) s += " fill " + Num(sprite.fillAmount);
			Line(sb, go.name, s);
		}
		UIProgressBar bar = go.GetComponent<UIProgressBar>();
		if (bar != null && bar.enabled) Line(sb, go.name, "bar " + Num(bar.value));
		for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), sb);
	}

	static string OnOff(GameObject audio) {
		return audio.activeInHierarchy ? "on" : "off";
	}

	static void Line(StringBuilder sb, string name, string value) {
		sb.Append('\n').Append(name).Append(": ").Append(value);
	}

	static string Hex(float v) {
		// Example: 0.5 gives 127.5, rounded to 128, printed as 80; values outside 0..1 are clamped
		// first, to 00 or FF.
		return ((int)Mathf.Round(Mathf.Clamp01(v) * 255f)).ToString("X2");
	}

	static string Num(float v) {
		// Up to two decimals with a dot on any locale: 0.456 prints as 0.46 and 1 as 1.
		return v.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static bool TryFloat(string s, out float v) {
		// The invariant culture makes "0.5" parse the same whatever the machine's locale.
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
	}

	static string Frame(string answer) {
		EngineLoop.Frame();
		return answer;
	}
}
