using System;
using UnityEngine;

[Serializable]
public class spt_picmanager : MonoBehaviour
{
	/// <summary>
	/// Set by quedingpic before "picroom" loads; static, so they survive the scene change.
	/// </summary>
	[NonSerialized] public static int firstpic;

	[NonSerialized] public static int lastpic;

	[NonSerialized] public static int nextload;

	/// <summary>
	/// 0 to 4 the story, 5 game over, 6 the ending.
	/// </summary>
	public Texture2D[] pics;

	public int curpic;

	public Rect PIC_RECT;

	/// <summary>
	/// Records which pictures the "picroom" scene shows, and the needload that follows them.
	/// </summary>
	public static void quedingpic(int first, int last, int next)
	{
		firstpic = first;
		lastpic = last;
		nextload = next;
	}

	public virtual void Start()
	{
		PIC_RECT = new Rect(0, 0, Screen.width, Screen.height);
		curpic = firstpic;
	}

	public virtual void Update()
	{
		// Each tap shows the next picture; after the last, "loading" routes on to nextload.
		if (iPhoneInput.touchCount > 0 && iPhoneInput.GetTouch(0).phase == iPhoneTouchPhase.Began && curpic <= lastpic)
		{
			curpic++;
			if (curpic > lastpic)
			{
				spt_mainmenu.needload = nextload;
				Application.LoadLevel("loading");
			}
		}
	}

	public virtual void OnGUI()
	{
		if (curpic <= lastpic)
		{
			GUI.DrawTexture(PIC_RECT, pics[curpic]);
		}
	}
}
