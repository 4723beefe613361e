/*
 * Hides its game object at start unless the chosen PlayerPrefs flag is nonzero: comphard when
 * hardtag is set, compnormal otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_comptag : MonoBehaviour
{
	public bool hardtag;

	public virtual void Start()
	{
		if (hardtag)
		{
			if (PlayerPrefs.GetInt("comphard") == 0)
			{
				gameObject.active = false;
			}
		}
		else if (PlayerPrefs.GetInt("compnormal") == 0)
		{
			gameObject.active = false;
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
