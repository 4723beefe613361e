/*
 * Each frame sets the GUI texture's green channel to half the player's health fraction.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_lifebar : MonoBehaviour {
	void Update()
	{
		var lp=spt_test_main.playerhp/spt_test_main.playerhpmax*0.5f;
		var lpc=guiTexture.color;
		lpc.g=lp;
		guiTexture.color=lpc;
	}
}
