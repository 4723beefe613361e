/*
 * Moves a spinning object by hand each frame with gravity of 20 units per second squared,
 * horizontal drift that stops at two border x values, and up to four bounces on a floor before it
 * settles. reset must be called first, since it sets the speeds and lifetime and looks up the
 * objects housefloor, shellbackboder and shellfrontboder. The object deactivates itself once the
 * 2.5 s lifetime set by reset runs out, whether or not it has settled.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_shell : MonoBehaviour {
	public int rot;
	public float vspeed;
	public float hspeed;
	public float deadtime;
	public float floor;
	public float backboder;
	public float frontboder;
	public int bounce;
	public bool needupdate;
	public Vector2[] picoffset;
	void Start () {
	}
	void Update () {
		if (needupdate)
		{
			var angles=transform.localEulerAngles;
			angles.z+=rot*Time.deltaTime;
			transform.localEulerAngles=angles;
			var pos=transform.position;
			// vspeed moves x and hspeed moves y.
			pos.x+=vspeed*Time.deltaTime;
			transform.position=pos;
			pos=transform.position;
			pos.y+=hspeed*Time.deltaTime;
			transform.position=pos;
			hspeed-=20*Time.deltaTime;
			// Only the border in the direction of travel is checked, and hitting it stops the
			// drift and zeroes bounce, so the next floor contact settles the object.
			if (vspeed<0)
			{
				if(transform.position.x<backboder)
				{
					vspeed=0;
					bounce=0;
				}
			}
			else
			{
				if(transform.position.x>frontboder)
				{
					vspeed=0;
					bounce=0;
				}
			}
			if (hspeed<0)
			{
				if (transform.position.y<=floor)
				{
					if (bounce>0)
					{
						spt_test_main.soundplay(11,transform.position);
						pos=transform.position;
						pos.y=floor;
						transform.position=pos;
						// Each bounce snaps to the floor and reverses and halves the vertical
						// speed, so -4 becomes 2.
						hspeed=-0.5f*hspeed;
						bounce-=1;
					}
					else
					{
						spt_test_main.soundplay(11,transform.position);
						pos=transform.position;
						pos.y=floor;
						transform.position=pos;
						rot=0;
						vspeed=0;
						hspeed=0;
						needupdate=false;
					}
				}
			}
		}
		// The lifetime keeps running after settling, so a settled object stays visible until
		// deadtime drops below 0.
		deadtime-=Time.deltaTime;
		if (deadtime<0)gameObject.SetActiveRecursively(false);
	}
	public virtual void reset (float dir) {
		rot=UnityEngine.Random.Range(-2000,2000);
		// The drift is pushed against dir: with dir 1, vspeed falls between -2 and -1.
		vspeed=UnityEngine.Random.Range(-0.5f,0.5f)-dir*1.5f;
		hspeed=3.5f;
		deadtime=2.5f;
		bounce=4;
		needupdate=true;
		// One random offset drives both values: deltafloor 0.1 raises the landing floor by 0.1 and
		// shifts z by 0.4.
		var deltafloor=UnityEngine.Random.Range(0,0.15f);
		floor=GameObject.Find("housefloor").transform.position.y+deltafloor;
		var pos=transform.position;
		pos.z=transform.position.z+deltafloor*4;
		transform.position=pos;
		backboder=GameObject.Find("shellbackboder").transform.position.x;
		frontboder=GameObject.Find("shellfrontboder").transform.position.x;
	}
	public virtual void changeshell (int shellnum) {
		// shellnum indexes picoffset and must lie within that array.
		renderer.material.SetTextureOffset("_MainTex",picoffset[shellnum]);
	}
}
