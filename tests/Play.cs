using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Runs the host program on typed commands, as a person would, and reads what it shows.</summary>
public class Play
{
	public readonly StringWriter output = new StringWriter();
	public readonly Host host;

	/// <summary>A fresh program; prefs in memory are those the test set (or of a file).</summary>
	public Play(bool ngui = false, string prefsFile = null)
	{
		host = new Host(ngui, prefsFile, output);
	}

	/// <summary>Clears the prefs, as on a new phone.</summary>
	public static void NewPhone() { PlayerPrefs.UseFile(null); }

	public bool Do(params string[] commands)
	{
		bool going = true;
		foreach (string c in commands) going = host.Do(c);
		return going;
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string Scene { get { return Application.loadedLevelName; } }
	public string Printed { get { return output.ToString(); } }

	public static void NoErrors() { Assert.Empty(Engine.errors); }
}
