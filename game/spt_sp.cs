/*
 * Plays frames framemin through framemax once on a child object named sp, then deactivates its own
 * object. predef must run before the first frame change, because it finds that child and shows the
 * first frame, and changeframe draws through that child.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_sp : MonoBehaviour {
	public Vector2[] framepos;
	public int framemin;
	public int framemax;
	public float framerate;
	public int framecur;
	public float framecurtime;
	public GameObject mysp;
	void Start () {
	}
	void Update () {
		framecurtime+=Time.deltaTime;
		if (framecurtime>=framerate)
		{
			framecurtime=0;
			framecur+=1;
			if (framecur>framemax)
			{
				// The counter rewinds before deactivation, so the changeframe call below shows
				// framemin, ready for the next activation.
				framecur=framemin;
				gameObject.SetActiveRecursively(false);
			}
			changeframe();
		}
	}
	public virtual void predef (){
		mysp=transform.Find("sp").gameObject;
		mysp.renderer.material.SetTextureOffset("_MainTex",framepos[framemin]);
	}
	public virtual void changeframe (){
		mysp.renderer.material.SetTextureOffset("_MainTex",framepos[framecur]);
	}
}
