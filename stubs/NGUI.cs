// Stand-in for the NGUI widgets, camera and tools that the NGUI menu and shop scripts call. Not NGUI's code.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class UISprite : UIWidget
{
	public string spriteName = "";

	/// <summary>Sizing to the sprite's pixels: the sprites are blank placeholders, so the size stays.</summary>
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UICamera : MonoBehaviour
{
	/// <summary>Where the last press hit; the host sets it when it delivers a press.</summary>
	public static RaycastHit lastHit;
}

public static class NGUITools
{
	/// <summary>Plays a clip unless the float preference "Sound" is 0.</summary>
	public static void PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (PlayerPrefs.GetFloat("Sound") == 0) return;
		string name = clip == null ? "none" : clip.name;
		MonoBehaviour.print("sound: " + name);
	}
}
