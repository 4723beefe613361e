/*
 * Grows the y scale to 0.4 over 0.4 s, holds it there, shrinks it to zero from 2.1 s to 2.5 s, and
 * then destroys the object.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_spwave : MonoBehaviour {
	public float fuckofftime;
	void Start () {
		fuckofftime=0;
	}
	void Update () {
		fuckofftime+=Time.deltaTime;
		var scale=transform.localScale;
		if (fuckofftime<=0.4f)scale.y=fuckofftime;
		else if (fuckofftime>=2.1f)scale.y=2.5f-fuckofftime;
		else scale.y=0.4f;
		transform.localScale=scale;
		if (fuckofftime>=2.5f)Destroy(gameObject);
	}
}
