/*
 * Heals the player by 5, capped at playerhpmax, whenever the player is within 0.3 units
 * horizontally, then waits 1.5 s before it can heal again.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_medicpack : MonoBehaviour {
	public Transform playertransform;
	public float healcount;
	public bool canheal;
	void Update()
	{
		if (!canheal)
		{
			// The cooldown only counts down while canheal is false, and reaching zero re-arms the
			// pack.
			healcount-=Time.deltaTime;
			if (healcount<=0)canheal=true;
		}
		if (Mathf.Abs(playertransform.position.x-transform.position.x)<0.3f && canheal)
		{
			spt_test_main.playerhp+=5;
			if (spt_test_main.playerhp>spt_test_main.playerhpmax)spt_test_main.playerhp=spt_test_main.playerhpmax;
			spt_test_main.callsp(14,transform.position+new Vector3(0,0,-0.1f),Vector3.zero);
			canheal=false;
			healcount=1.5f;
		}
	}
}
