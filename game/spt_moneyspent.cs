/*
 * Reads the stored money-spent total from PlayerPrefs when the component starts and shows it as
 * GUI text.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_moneyspent : MonoBehaviour
{
	public int totalmoneyspent;

	public virtual void Start()
	{
		ReStart();
	}

	public virtual void Update()
	{
	}

	public virtual void ReStart()
	{
		// A missing key reads as zero.
		totalmoneyspent = PlayerPrefs.GetInt("totalmoneyspent");
		guiText.text = String.Empty + totalmoneyspent;
	}

	public static void Main()
	{
	}
}
