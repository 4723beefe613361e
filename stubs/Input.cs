// Stand-in for Unity's Time, Screen, touch and key input, PlayerPrefs and the immediate GUI
// (GUI, GUIStyle), as the game's scripts use them. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = Engine.frameTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
	}

	public enum iPhoneTouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct iPhoneTouch
	{
		public Vector2 position;
		public iPhoneTouchPhase phase;
	}

	public static class iPhoneInput
	{
		internal static readonly List<iPhoneTouch> touches = new List<iPhoneTouch>();

		public static int touchCount { get { return touches.Count; } }
		public static iPhoneTouch GetTouch(int index) { return touches[index]; }
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeRight, autorotateToLandscapeLeft;
	}

	/// <summary>The host feeds touches and keys here; each lasts as Unity's would.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		/// <summary>Host side: a key pressed for the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		/// <summary>Host side: a touch that begins at a point; it is held until Release.</summary>
		public static void Touch(Vector2 position)
		{
			iPhoneInput.touches.Add(new iPhoneTouch { position = position, phase = iPhoneTouchPhase.Began });
			mousePosition = position;
		}

		/// <summary>Host side: every held touch ends on the next frame.</summary>
		public static void Release()
		{
			for (int i = 0; i < iPhoneInput.touches.Count; i++)
			{
				iPhoneTouch t = iPhoneInput.touches[i];
				t.phase = iPhoneTouchPhase.Ended;
				iPhoneInput.touches[i] = t;
			}
		}

		/// <summary>After a frame: Began turns Stationary, Ended touches are gone, keys are up.</summary>
		internal static void EndFrame()
		{
			keysDown.Clear();
			iPhoneInput.touches.RemoveAll(t => t.phase == iPhoneTouchPhase.Ended || t.phase == iPhoneTouchPhase.Canceled);
			for (int i = 0; i < iPhoneInput.touches.Count; i++)
			{
				iPhoneTouch t = iPhoneInput.touches[i];
				t.phase = iPhoneTouchPhase.Stationary;
				iPhoneInput.touches[i] = t;
			}
		}

		internal static void Reset()
		{
			keysDown.Clear();
			iPhoneInput.touches.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetFloat(string key, float value) { values[key] = value; Save(); }

		public static IEnumerable<KeyValuePair<string, object>> All { get { return values.OrderBy(p => p.Key, StringComparer.Ordinal); } }

		/// <summary>Host side: keeps the prefs in a file, read now and written on every change.</summary>
		public static void UseFile(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				values[p[1]] = p[0] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)int.Parse(p[2], CultureInfo.InvariantCulture);
			}
		}

		static void Save()
		{
			if (file == null) return;
			File.WriteAllLines(file, All.Select(p => (p.Value is float ? "float" : "int") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public class GUIStyle { }

	/// <summary>Records what OnGUI drew this frame; a button is pressed by a touch that began inside it.</summary>
	public static class GUI
	{
		public static readonly List<string> drawn = new List<string>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add("texture " + (image == null ? "none" : image.name) + " " + position);
		}

		public static void Label(Rect position, string text) { drawn.Add("label \"" + text + "\" " + position); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

		public static bool Button(Rect position, string text)
		{
			drawn.Add("button \"" + text + "\" " + position);
			return iPhoneInput.touches.Any(t => t.phase == iPhoneTouchPhase.Began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}
	}
}
