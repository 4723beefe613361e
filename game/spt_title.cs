/*
 * A title component whose per-frame update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_title : MonoBehaviour
{
	public virtual void Update()
	{
	}

	public static void Main()
	{
	}
}
