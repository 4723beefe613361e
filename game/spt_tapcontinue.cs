using System;
using UnityEngine;

[Serializable]
public class spt_tapcontinue : MonoBehaviour
{
	public float flyingspeed;

	public virtual void Update()
	{
		// Flies right by flyingspeed viewport widths per second once sent away, and turns itself
		// off when it has left the screen.
		if (flyingspeed != 0)
		{
			Vector3 vector = transform.position;
			vector.x += Time.deltaTime * flyingspeed;
			transform.position = vector;
			if (transform.position.x > 2)
			{
				gameObject.active = false;
			}
		}
	}

	/// <summary>
	/// Sends the tap-to-continue text away when the title gives way to the main menu.
	/// </summary>
	public virtual void gunnima()
	{
		flyingspeed = 4;
	}
}
