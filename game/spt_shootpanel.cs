/*
 * Has no fields and an empty Update, so as a component it adds no behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_shootpanel : MonoBehaviour {
	void Update () {
	}
}
