/*
 * Switches the attached GUITexture between two assigned images: befuck(true) shows glowpic and
 * befuck(false) restores normalpic.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_but : MonoBehaviour
{
	public Texture2D normalpic;

	public Texture2D glowpic;

	public virtual void Update()
	{
	}

	public virtual void befuck(bool tempfuck)
	{
		if (!tempfuck)
		{
			guiTexture.texture = normalpic;
		}
		else
		{
			guiTexture.texture = glowpic;
		}
	}

	public virtual void Main()
	{
	}
}
