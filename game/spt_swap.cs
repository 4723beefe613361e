using System;
using UnityEngine;

[Serializable]
public class spt_swap : MonoBehaviour
{
	/// <summary>
	/// The option's PlayerPrefs key: enablesound, enablemusic, enableintro or swapcontrol.
	/// </summary>
	public string keyname;

	public Texture2D onpic;

	public Texture2D offpic;

	/// <summary>
	/// Shows the on picture when the stored option is 1, else the off picture.
	/// </summary>
	public virtual void knowmyzhuangtai()
	{
		if (PlayerPrefs.GetInt(keyname) == 1)
		{
			guiTexture.texture = onpic;
		}
		else
		{
			guiTexture.texture = offpic;
		}
	}
}
