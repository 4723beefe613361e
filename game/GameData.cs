using UnityEngine;

/// <summary>
/// The saved options, game and statistics in PlayerPrefs, reset as the touch menu resets them.
/// </summary>
public static class GameData
{
	/// <summary>
	/// The first-launch options: sound, music and intro on, the first control layout.
	/// </summary>
	public static void ResetOption()
	{
		PlayerPrefs.SetInt("enablesound", 1);
		PlayerPrefs.SetInt("enablemusic", 1);
		PlayerPrefs.SetInt("enableintro", 1);
		PlayerPrefs.SetInt("swapcontrol", 0);
	}
	
	/// <summary>
	/// Leaves no saved game to resume, as a new game leaves the prefs.
	/// </summary>
	public static void ResetGame()
	{
		PlayerPrefs.SetInt("datacanload", 0);
		PlayerPrefs.SetInt("thisgamescore", 0);
		PlayerPrefs.SetInt("thisgamedeath", 0);
	}
	
	/// <summary>
	/// Clears the statistics: each gun's experience, kills, headshots, money and the records.
	/// </summary>
	public static void ResetStat()
	{
		for(int i=1;i<=7;i++)
			PlayerPrefs.SetInt("gunexp"+i, 0);
		PlayerPrefs.SetInt("totalkill", 0);
		PlayerPrefs.SetInt("totalheadshot", 0);
		PlayerPrefs.SetInt("totalmoneyearned", 0);
		PlayerPrefs.SetInt("totalmoneyspent", 0);
		PlayerPrefs.SetInt("normalrecord", 0);
		PlayerPrefs.SetInt("hardrecord", 0);
	}
}
