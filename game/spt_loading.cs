/*
 * Covers the screen with LOAD_PIC and each frame loads the scene picked by spt_mainmenu.needload:
 * 1 thegame, 2 mainmenu, 3 upgrade, 4 picroom; other values load nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_loading : MonoBehaviour
{
	public Rect LOAD_RECT;

	public Texture2D LOAD_PIC;

	public virtual void Start()
	{
		// Sized once at start, so later resolution changes are not reflected.
		LOAD_RECT = new Rect(0, 0, Screen.width, Screen.height);
	}

	public virtual void Update()
	{
		if (spt_mainmenu.needload == 1)
		{
			Application.LoadLevel("thegame");
		}
		else if (spt_mainmenu.needload == 2)
		{
			Application.LoadLevel("mainmenu");
		}
		else if (spt_mainmenu.needload == 3)
		{
			Application.LoadLevel("upgrade");
		}
		else if (spt_mainmenu.needload == 4)
		{
			Application.LoadLevel("picroom");
		}
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(LOAD_RECT, LOAD_PIC);
	}

	public virtual void Main()
	{
	}
}
