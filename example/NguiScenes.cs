// The host's stand-in for Unity's scene and prefab files of 002_part's NGUI main menu and shop
// (../shared/scenes.md, the --ngui sections).
using System;
using UnityEngine;

public static class NguiScenes
{
	public static Action Find(string name)
	{
		return null;
	}

	public static void Prefabs()
	{
	}
}
