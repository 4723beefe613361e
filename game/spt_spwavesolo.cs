/*
 * Slides x from 1.5 to 0.5 over 0.25 s, holds it until 2 s, then slides it back out toward -0.5 by
 * 2.25 s. When isleft is false, x is mirrored as 1 minus that value.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_spwavesolo : MonoBehaviour {
	public bool isleft;
	public float mypos;
	public float borntime;
	void Start () {
		mypos=1.5f;
		borntime=0;
	}
	void Update () {
		borntime+=Time.deltaTime;
		if (borntime<0.25f)mypos=1.5f-4*borntime;
		else if (borntime<2)mypos=0.5f;
		else if (borntime<2.25f)mypos=0.5f-4*(borntime-2);
		var pos=gameObject.transform.position;
		if (isleft)pos.x=mypos;
		else pos.x=1-mypos;
		gameObject.transform.position=pos;
	}
}
