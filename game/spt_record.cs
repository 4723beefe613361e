using System;
using UnityEngine;

[Serializable]
public class spt_record : MonoBehaviour
{
	/// <summary>
	/// true shows the hard record (hardrecord), false the normal one (normalrecord).
	/// </summary>
	public bool hardtag;

	public int record;

	public virtual void Start()
	{
		ReStart();
	}

	public virtual void ReStart()
	{
		if (hardtag)
		{
			record = PlayerPrefs.GetInt("hardrecord");
		}
		else
		{
			record = PlayerPrefs.GetInt("normalrecord");
		}
		guiText.text = String.Empty + record;
	}
}
