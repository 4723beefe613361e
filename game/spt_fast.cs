/*
 * Doubles the playback speed of the "walk" animation at start.
 */
using UnityEngine;

public class spt_fast : MonoBehaviour 
{
	void Start ()
	{
		animation["walk"].speed=2.0f;
	}
}
