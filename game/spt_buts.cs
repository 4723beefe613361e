/*
 * Slides a panel of spt_but and spt_swap objects along x at flyingspeed units per second, and
 * relays highlight or state calls to one of them by index or to all.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_buts : MonoBehaviour
{
	public float flyingspeed;

	public bool stoponcenter;

	public spt_but[] mybuts;

	public spt_swap[] myswaps;

	public virtual void Update()
	{
		Vector3 position = transform.position;
		position.x += Time.deltaTime * flyingspeed;
		transform.position = position;
		// With stoponcenter set, the first frame x passes 0 snaps it to 0 and halts; from
		// comehere's -1 at speed 4 that takes about a quarter second.
		if (stoponcenter && transform.position.x > 0)
		{
			position.x = 0;
			transform.position = position;
			flyingspeed = 0;
			stoponcenter = false;
		}
	}

	public virtual void comehere()
	{
		Vector3 position = transform.position;
		position.x = -1;
		transform.position = position;
		flyingspeed = 4;
		stoponcenter = true;
	}

	/// <summary>
	/// Reuses speed 4 with no centre stop, so the panel keeps moving right.
	/// </summary>
	public virtual void fuckoff()
	{
		flyingspeed = 4;
		stoponcenter = false;
	}

	public virtual void tofuck(int fucknum)
	{
		mybuts[fucknum].befuck(true);
	}

	public virtual void unfuckall()
	{
		for (int i = 0; i < mybuts.Length; i++)
		{
			mybuts[i].befuck(false);
		}
	}

	public virtual void toknow(int knownum)
	{
		myswaps[knownum].knowmyzhuangtai();
	}

	public virtual void knowzhuangtaiall()
	{
		for (int i = 0; i < myswaps.Length; i++)
		{
			myswaps[i].knowmyzhuangtai();
		}
	}

	public virtual void Main()
	{
	}
}
