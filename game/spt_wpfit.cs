using System;
using UnityEngine;

[Serializable]
public class spt_wpfit : MonoBehaviour
{
	/// <summary>
	/// The gun, 1 to 7, whose experience is read from "gunexp" + gunnum.
	/// </summary>
	public int gunnum;

	/// <summary>
	/// The name of each proficiency level, 0 to 4.
	/// </summary>
	public string[] levelname;

	public int fitlevel;

	public virtual void Start()
	{
		ReStart();
	}

	public virtual void ReStart()
	{
		// The same thresholds as spt_test_main.Start: 1000, 2500, 5000 and 10000 give levels 1 to 4.
		int gunexp = PlayerPrefs.GetInt("gunexp" + gunnum);
		if (gunexp >= 10000)
		{
			fitlevel = 4;
		}
		else if (gunexp >= 5000)
		{
			fitlevel = 3;
		}
		else if (gunexp >= 2500)
		{
			fitlevel = 2;
		}
		else if (gunexp >= 1000)
		{
			fitlevel = 1;
		}
		else
		{
			fitlevel = 0;
		}
		guiText.text = levelname[fitlevel];
	}
}
