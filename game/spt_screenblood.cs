/*
 * Fades the GUI texture's alpha at 0.5 per second, first capping it at 0.6 and finally clamping it
 * at 0.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_screenblood : MonoBehaviour {
	void Update()
	{
		if (guiTexture.color.a>0)
		{
			// Because of this cap, a full-alpha flash lasts at most 0.6 / 0.5 = 1.2 s.
			if (guiTexture.color.a>0.6f)
			{
				var capped=guiTexture.color;
				capped.a=0.6f;
				guiTexture.color=capped;
			}
			var faded=guiTexture.color;
			faded.a-=Time.deltaTime/2;
			guiTexture.color=faded;
			if (guiTexture.color.a<0)
			{
				var cleared=guiTexture.color;
				cleared.a=0;
				guiTexture.color=cleared;
			}
		}
	}
}
