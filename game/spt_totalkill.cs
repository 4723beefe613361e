/*
 * Shows the saved total kill count as text; ReStart rereads it from PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_totalkill : MonoBehaviour
{
	public int totalkill;

	public virtual void Start()
	{
		ReStart();
	}

	public virtual void ReStart()
	{
		totalkill = PlayerPrefs.GetInt("totalkill");
		guiText.text = String.Empty + totalkill;
	}
}
