/*
 * Reads the stored money-earned total from PlayerPrefs when the component starts and shows it as
 * GUI text.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_moneyearn : MonoBehaviour
{
	public int totalmoneyearned;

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
		totalmoneyearned = PlayerPrefs.GetInt("totalmoneyearned");
		guiText.text = String.Empty + totalmoneyearned;
	}

	public static void Main()
	{
	}
}
