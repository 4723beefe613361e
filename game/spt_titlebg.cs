/*
 * Jitters a GUI texture up and down each frame while the shared static screenshake is positive,
 * decaying it over time.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_titlebg : MonoBehaviour
{
	[NonSerialized] public static float screenshake;

	public int shakedir;

	public spt_titlebg()
	{
		shakedir = 10;
	}

	public virtual void Start()
	{
		screenshake = 0;
	}

	public virtual void Update()
	{
		if (!(screenshake <= 0))
		{
			shakedir *= -1;
			Rect inset = guiTexture.pixelInset;
			// A shake of 2 gives offsets of -20 and then 20 pixels, alternating each frame.
			inset.y = screenshake * shakedir;
			guiTexture.pixelInset = inset;
			screenshake -= Time.deltaTime * 5;
		}
		else
		{
			Rect restInset = guiTexture.pixelInset;
			restInset.y = 0;
			guiTexture.pixelInset = restInset;
		}
	}

	public static void Main()
	{
	}
}
