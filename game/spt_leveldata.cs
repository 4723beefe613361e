/*
 * Holds a level's settings as public inspector fields with no behaviour of its own: a wave count,
 * several int and float arrays, six numbered back and six numbered front wave arrays, an indoor
 * rate and four global multipliers.
 */
using UnityEngine;
using System;

[Serializable]
public class spt_leveldata : MonoBehaviour {
	public int wavecount;
	public int[] wavefrom;
	public float[] wavetime;
	public float[] backwaverate;
	public float[] frontwaverate;
	public float indoorrate;
	public int[] backnum;
	public int[] frontnum;
	public int[] backwave1;
	public int[] backwave2;
	public int[] backwave3;
	public int[] backwave4;
	public int[] backwave5;
	public int[] backwave6;
	public int[] frontwave1;
	public int[] frontwave2;
	public int[] frontwave3;
	public int[] frontwave4;
	public int[] frontwave5;
	public int[] frontwave6;
	public float globalspeedmulti;
	public float globalmoneymulti;
	public float globalhpmulti;
	public float globalattackmulti;
}
