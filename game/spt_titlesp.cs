/*
 * Holds a title sprite still for baoliutime seconds, then eases it toward tagetpos if imtheonlyone
 * is set, or otherwise fades it out and destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class spt_titlesp : MonoBehaviour
{
	public float baoliutime;

	public float xiaoshispeed;

	public bool imtheonlyone;

	public Rect tagetpos;

	public virtual void Update()
	{
		if (!(baoliutime <= 0))
		{
			baoliutime -= Time.deltaTime;
			return;
		}
		if (imtheonlyone)
		{
			// Only the x gap decides when easing stops.
			if (!(Mathf.Abs(transform.position.x - tagetpos.x) <= 0.001f))
			{
				Vector3 position = transform.position;
				// Halving the gap each frame moves x from 0 toward a target of 1 as 0.5, 0.75,
				// 0.875.
				position.x = 0.5f * (position.x + tagetpos.x);
				position.y = 0.5f * (position.y + tagetpos.y);
				transform.position = position;
				Vector3 scale = transform.localScale;
				scale.x = 0.5f * (scale.x + tagetpos.width);
				scale.y = 0.5f * (scale.y + tagetpos.height);
				transform.localScale = scale;
			}
			return;
		}
		Color fadeColor = guiTexture.color;
		fadeColor.a -= Time.deltaTime * xiaoshispeed;
		guiTexture.color = fadeColor;
		if (!(guiTexture.color.a > 0))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public static void Main()
	{
	}
}
