/*
 * Each frame, puts the camera on a follow point chosen by followplayer: near the player when it is
 * 1, or offset from one of two background transforms otherwise. While slowturning is true, the
 * camera eases toward that point and snaps once it is within 0.1. Otherwise it snaps straight to
 * the point. Update also hides the wave banner that displaywave shows and applies a vertical shake
 * driven by the public static screenshake. predef must run before displaywave, because it assigns
 * the banner objects.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_test_camera : MonoBehaviour {
	public Transform targetTransform;
	public Transform bgTransform;
	public Transform bgTransform2;
	public int followplayer;
	public float centerx;
	public Vector2 targetdistance;
	public GameObject waveinfo;
	public GameObject wavenum;
	public GameObject wavetype;
	public GameObject curwavenum;
	public GameObject curwavetype;
	public float endwavedisplay;
	[NonSerialized]
	public static float screenshake=0;
	public int shakedir=1;
	public Vector2 followpoint;
	public bool slowturning;
	void Start () {
		// The static value persists beyond any one camera instance, so it is cleared here.
		screenshake=0;
		followplayer=1;
		slowturning=false;
		centerx=GameObject.Find("thecenter").transform.position.x;
	}
	void Update () {
		if (followplayer==1){
			// The x lands halfway between the player and the center marker: with the player at 4
			// and the center at 0, x is 2, so the camera moves half as far as the player.
			followpoint.x=0.5f*targetTransform.position.x+0.5f*centerx;
			followpoint.y=targetTransform.position.y+0.73f;
		}
		else if (followplayer==2){
			followpoint.x=bgTransform.position.x+0.4f;
			followpoint.y=bgTransform.position.y;
		}
		else{
			followpoint.x=bgTransform2.position.x-0.2f;
			followpoint.y=bgTransform2.position.y;
		}
		var pos=transform.position;
		if (slowturning)
		{
			targetdistance.x=followpoint.x-transform.position.x;
			targetdistance.y=followpoint.y-transform.position.y;
			if (targetdistance.magnitude<0.1f)
			{
				pos.x=followpoint.x;
				pos.y=followpoint.y;
				transform.position=pos;
				slowturning=false;
			}
			else
			{
				// Each frame covers one third of the remaining gap, so a gap of 0.9 becomes 0.6
				// and then 0.4.
				pos.x=transform.position.x+targetdistance.x/3;
				pos.y=transform.position.y+targetdistance.y/3;
				transform.position=pos;
			}
		}
		else
		{
			pos.x=followpoint.x;
			pos.y=followpoint.y;
			transform.position=pos;
		}
		if (endwavedisplay>0)
		{
			endwavedisplay-=Time.deltaTime;
			if (endwavedisplay<=0)
			{
				curwavenum.active=false;
				curwavetype.active=false;
			}
		}
		if (screenshake>0)
		{
			// Flipping shakedir alternates the offset up and down each frame, scaled by the
			// remaining shake amount.
			shakedir*=-1;
			pos=transform.position;
			pos.y=transform.position.y+0.1f*shakedir*screenshake;
			transform.position=pos;
			// Dividing by timeScale cancels the scaling in deltaTime, so the shake decays by 2 per
			// real second even when time is slowed.
			screenshake-=Time.deltaTime/Time.timeScale*2;
			if (screenshake<=0)screenshake=0;
		}
	}
	/// <summary>
	/// Hides the wave banner at setup; displaywave shows it.
	/// </summary>
	public virtual void predef () {
		curwavenum=wavenum;
		curwavetype=wavetype;
		curwavenum.active=false;
		curwavetype.active=false;
	}
	/// <summary>
	/// Shows the wave's number and type on the banner for 3 s; Update hides it again when
	/// endwavedisplay runs out.
	/// </summary>
	public virtual void displaywave (int tempwavenum, int tempwavetype) {
		curwavenum.guiText.text="WAVE "+tempwavenum;
		curwavetype.guiText.text=""+tempwavetype;
		curwavenum.active=true;
		curwavetype.active=true;
		endwavedisplay=3;
	}
}
