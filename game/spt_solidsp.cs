/*
 * Every framerate seconds, jumps a sprite sheet to a random frame between framemin and framemax by
 * setting the material's texture offset from framepos.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_solidsp : MonoBehaviour {
	public Vector2[] framepos;
	public int framemin;
	public int framemax;
	public float framerate;
	public int framecur;
	public float framecurtime;
	public int lastframe;
	void Start () {
		framecur=framemin;
	}
	void Update () {
		framecurtime+=Time.deltaTime;
		if (framecurtime>=framerate)
		{
			framecurtime=0;
			// Picks a frame from framemin to framemax.
			framecur=UnityEngine.Random.Range(framemin,framemax+1);
			// Repeats are stepped one frame ahead with wraparound: for the range 2..4 with
			// lastframe 4, a roll of 4 becomes 2.
			if (framecur==lastframe)
			{
				framecur+=1;
				if (framecur>framemax)framecur=framemin;
			}
			lastframe=framecur;
			changeframe();
		}
	}
	public void changeframe(){
		renderer.material.SetTextureOffset("_MainTex",framepos[framecur]);
	}
}
