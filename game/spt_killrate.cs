/*
 * Shows the headshot percentage from stored PlayerPrefs totals in its GUIText, recomputed by
 * ReStart at startup.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class spt_killrate : MonoBehaviour
{
	public float headshotrate;

	public virtual void Start()
	{
		ReStart();
	}

	public virtual void Update()
	{
	}

	public virtual void ReStart()
	{
		if (PlayerPrefs.GetInt("totalkill") != 0)
		{
			// Integer division yields hundredths of a percent: 1 headshot in 3 kills gives 3333,
			// which becomes 33.33 after dividing by 100.
			headshotrate = 10000 * PlayerPrefs.GetInt("totalheadshot") / PlayerPrefs.GetInt("totalkill");
		}
		else
		{
			headshotrate = 0;
		}
		headshotrate /= 100;
		guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, headshotrate), "%");
	}

	public virtual void Main()
	{
	}
}
