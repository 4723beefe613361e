// The host program: plays Unity's part for the game's scripts. It builds the scenes (see Scenes*.cs),
// runs the frames and feeds the touches and keys that a person types, one command a line.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game's scripts on text commands, one command a line. The constructor resets the engine,
/// chooses where the prefs are kept and which scene tables apply, then loads and runs the main
/// menu. Do turns each command into touches, keys or frames, or into reports from Look, Show and
/// the prefs, all written to output. Input is always queued before the frames that deliver it. Once
/// Application.quit is set, Do returns false and Main stops reading.
/// </summary>
public class Host
{
	/// <summary>
	/// Every reply goes here, and the constructor also points Engine.output at it, so engine
	/// messages appear in order among the replies.
	/// </summary>
	readonly TextWriter output;

	/// <summary>Starts the program: prefs kept in prefsFile (null: the prefs in memory stay), the first scene.</summary>
	public Host(bool ngui, string prefsFile, TextWriter output)
	{
		this.output = output;
		// Each new Host starts from the engine's reset state, which matters when the tests build
		// several in one process.
		Engine.Reset();
		Engine.output = output.WriteLine;
		// With null the prefs already in memory are kept, so a test can set them before building a
		// Host.
		if (prefsFile != null) PlayerPrefs.UseFile(prefsFile);
		Engine.Build(Scenes.Prefabs);
		Engine.scenes = Scenes.Find;
		if (ngui)
		{
			Engine.Build(NguiScenes.Prefabs);
			// An NGUI version of a scene wins; any other name falls back to the OnGUI scenes,
			// whose prefabs were built as well.
			Engine.scenes = name => NguiScenes.Find(name) ?? Scenes.Find(name);
		}
		Engine.Load("mainmenu");
		// One frame lets the menu's scripts start before the first command.
		Engine.Frame();
	}

	public static int Main(string[] args)
	{
		Host host = new Host(args.Contains("--ngui"), Path.Combine(Directory.GetCurrentDirectory(), "zombies.prefs"), Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!host.Do(line)) break;
		return 0;
	}

	void Frames(int count)
	{
		// Stops early once the game quits, so a long wait runs no frames after that.
		for (int i = 0; i < count && !Application.quit; i++) Engine.Frame();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any locale; bad text throws
	/// FormatException, which Do reports.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command; false when the program ends (quit, or the game quit itself).</summary>
	public bool Do(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # do nothing and keep the program going.
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		// The rest of the line keeps its inner spaces, so press and show take names that contain
		// spaces.
		string rest = line.Trim().Substring(w[0].Length).Trim();
		try
		{
			switch (w[0])
			{
				case "tap":
					// Coordinates count y from the bottom, as GUI.Button flips them: on the 480 by
					// 320 screen "tap 240 160" is the centre.
					Input.Touch(new Vector2(Number(w[1]), Number(w[2])));
					Frames(1);
					// The touch is released only after a frame has seen it begin, and a second
					// frame then shows it ended.
					Input.Release();
					Frames(1);
					break;
				case "down":
					Input.Touch(new Vector2(Number(w[1]), Number(w[2])));
					Frames(1);
					break;
				case "up":
					Input.Release();
					Frames(1);
					break;
				case "wait":
					// Sixty frames a second: "wait 0.5" runs 30 frames and "wait 0.1" runs 6.
					Frames((int)Math.Round(Number(w[1]) * 60));
					break;
				case "key":
					// Any key name other than escape presses KeyCode.None.
					Input.PressKey(w[1] == "escape" ? KeyCode.Escape : KeyCode.None);
					Frames(1);
					break;
				case "press":
					Press(rest);
					break;
				case "look":
					Look();
					break;
				case "show":
					Show(rest);
					break;
				case "prefs":
					foreach (var p in PlayerPrefs.All) output.WriteLine(p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
					break;
				case "quit":
					return false;
				default:
					output.WriteLine("unknown command: " + w[0] + " (tap X Y, down X Y, up, wait S, key escape, press NAME, look, show NAME, prefs, quit)");
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
		{
			output.WriteLine("bad command: " + line);
		}
		// Checked after every command, including those that run no frames.
		if (Application.quit) output.WriteLine("the game quit");
		return !Application.quit;
	}

	/// <summary>NGUI: a press and release on the named object, as a touch on it delivers them.</summary>
	void Press(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) { output.WriteLine("nothing active named " + name); return; }
		// The hit point is set before OnPress, so scripts reading UICamera.lastHit see the
		// target's own position.
		UICamera.lastHit = new RaycastHit { point = target.transform.position };
		target.SendMessage("OnPress", true);
		target.SendMessage("OnPress", false);
		Frames(1);
	}

	/// <summary>What a player would see: on-screen GUITextures, GUITexts and NGUI widgets, and OnGUI.</summary>
	void Look()
	{
		output.WriteLine("scene: " + Application.loadedLevelName);
		foreach (GameObject go in Engine.SceneObjects.Where(o => o.active).ToList())
		{
			// GUI elements carried by the camera are placed by their own position on the screen.
			bool onCamera = go.transform.parent != null && go.transform.parent.gameObject.camera != null;
			Vector3 p = onCamera ? go.transform.localPosition : go.transform.position;
			// GUITexts count only when their anchor lies in the 0 to 1 viewport.
			bool onScreen = p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1;
			Rect inset = go.guiTexture == null ? new Rect() : go.guiTexture.pixelInset;
			// For example x 0.5 with an inset x of -50 gives left = 0.5 * 480 - 50 = 190 pixels.
			float left = p.x * Screen.width + inset.x, bottom = p.y * Screen.height + inset.y;
			// A picture counts if any part overlaps the screen, even when its anchor is off the
			// viewport.
			bool pictureOnScreen = left < Screen.width && left + inset.width > 0 && bottom < Screen.height && bottom + inset.height > 0;
			if (go.guiTexture != null && go.guiTexture.enabled && go.guiTexture.color.a > 0 && pictureOnScreen)
				output.WriteLine("  picture " + go.name + ": " + (go.guiTexture.texture == null ? "none" : go.guiTexture.texture.name) + " inset " + go.guiTexture.pixelInset);
			if (go.guiText != null && go.guiText.enabled && onScreen)
				output.WriteLine("  text " + go.name + ": \"" + go.guiText.text + "\"");
			// NGUI widgets use a looser box, 600 by 400 either side of zero, for their positions.
			bool nguiOnScreen = Math.Abs(p.x) <= 600 && Math.Abs(p.y) <= 400;
			if (go.GetComponent<UILabel>() != null && nguiOnScreen)
				output.WriteLine("  label " + go.name + ": \"" + go.GetComponent<UILabel>().text + "\"");
			if (go.GetComponent<UISprite>() != null && nguiOnScreen)
				output.WriteLine("  sprite " + go.name + ": " + go.GetComponent<UISprite>().spriteName);
		}
		// The world as the camera shows it: each visible thing by its root's name and place.
		Camera camera = Engine.SceneObjects.Select(o => o.camera).FirstOrDefault(c => c != null && c.gameObject.active);
		if (camera != null)
			foreach (var thing in Engine.SceneObjects.Where(o => o.active && o.renderer != null && o.renderer.enabled)
				.GroupBy(o => o.transform.root).Select(g => g.Key))
			{
				Vector3 s = camera.WorldToScreenPoint(thing.position);
				// z >= 0 keeps points in front of the camera; y may reach 50 pixels below the
				// bottom edge.
				if (s.z >= 0 && s.x >= 0 && s.x <= Screen.width && s.y >= -50 && s.y <= Screen.height)
					output.WriteLine("  world " + thing.gameObject.name + " at " + thing.position + " (screen " + (int)s.x + ", " + (int)s.y + ")");
			}
		foreach (string d in GUI.drawn) output.WriteLine("  drawn " + d);
	}

	void Show(string name)
	{
		// An active object with the name is preferred; otherwise an inactive one is shown, so
		// hidden objects can still be inspected.
		GameObject go = Engine.SceneObjects.FirstOrDefault(o => o.name == name && o.active) ?? Engine.SceneObjects.FirstOrDefault(o => o.name == name);
		if (go == null) { output.WriteLine("no object named " + name); return; }
		output.WriteLine(go.name + ": active " + go.active + ", position " + go.transform.position);
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
		{
			output.WriteLine("  " + script.GetType().Name + ":");
			// Only public fields are listed; static ones are read with a null target.
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				output.WriteLine("    " + (f.IsStatic ? "static " : "") + f.Name + " = " + Describe(f.GetValue(f.IsStatic ? null : script)));
		}
	}

	static string Describe(object v)
	{
		// A Unity object that compares equal to null also prints as "null".
		if (v == null || (v is UnityEngine.Object o && o == null)) return "null";
		if (v is UnityEngine.Object uo) return uo.name;
		// Strings are tested before IEnumerable, which they also are, so they print whole and not
		// as characters.
		if (v is string s) return "\"" + s + "\"";
		if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Describe)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
