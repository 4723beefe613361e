using UnityEngine;
using System;

[Serializable]
public class spt_screenblood : MonoBehaviour {
	void Update()
	{
		if (guiTexture.color.a>0)
		{
			// Alpha is capped at 0.6 before fading, so fading starts from that value.
			if (guiTexture.color.a>0.6f)
			{
				var temp=0.6f;
				var temp2=guiTexture.color;
				temp2.a=temp;
				guiTexture.color=temp2;
			}
			// Fades at half alpha per second, so 0.6 clears in 1.2 seconds.
			var temp3=guiTexture.color.a-Time.deltaTime/2;
			var temp4=guiTexture.color;
			temp4.a=temp3;
			guiTexture.color=temp4;
			// Clamp keeps alpha from going negative, which stops the outer check next frame.
			if (guiTexture.color.a<0)
			{
				var temp5=0;
				var temp6=guiTexture.color;
				temp6.a=temp5;
				guiTexture.color=temp6;
			}
		}
	}
}
