/*
 * Swaps the GUI texture between flashpic and noflashpic only on frames where flashing differs from
 * its value on the previous frame.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_swapdirbut : MonoBehaviour {
	public bool flashing;
	public bool lastflashing;
	public Texture2D flashpic;
	public Texture2D noflashpic;
	void Update () {
		if (flashing!=lastflashing)
		{
			if (!flashing)guiTexture.texture=noflashpic;
			else guiTexture.texture=flashpic;
		}
		lastflashing=flashing;
	}
}
