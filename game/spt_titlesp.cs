using System;
using Boo.Lang.Runtime;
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
		// Hold phase: nothing moves or fades until baoliutime reaches zero.
		if (!(baoliutime <= 0))
		{
			baoliutime -= Time.deltaTime;
			return;
		}
		if (imtheonlyone)
		{
			// Stops easing once x is within 0.001 of the target; y and scale are not checked.
			if (!(Mathf.Abs(transform.position.x - tagetpos.x) <= 0.001f))
			{
				// Halves the remaining gap each frame, independent of frame time: from 0 toward 1
				// gives 0.5, 0.75, 0.875.
				float targetX = 0.5f * (transform.position.x + tagetpos.x);
				Vector3 positionForX = transform.position;
				float assignedX = (positionForX.x = targetX);
				Vector3 appliedPositionX = (transform.position = positionForX);
				float targetY = 0.5f * (transform.position.y + tagetpos.y);
				Vector3 positionForY = transform.position;
				float assignedY = (positionForY.y = targetY);
				Vector3 appliedPositionY = (transform.position = positionForY);
				// Rect width and height serve as the target x and y scale.
				float targetScaleX = 0.5f * (transform.localScale.x + tagetpos.width);
				Vector3 scaleForX = transform.localScale;
				float assignedScaleX = (scaleForX.x = targetScaleX);
				Vector3 appliedScaleX = (transform.localScale = scaleForX);
				float targetScaleY = 0.5f * (transform.localScale.y + tagetpos.height);
				Vector3 scaleForY = transform.localScale;
				float assignedScaleY = (scaleForY.y = targetScaleY);
				Vector3 appliedScaleY = (transform.localScale = scaleForY);
			}
			return;
		}
		// Fades at xiaoshispeed alpha per second; at 2, full opacity is gone in 0.5 seconds.
		float fadedAlpha = guiTexture.color.a - Time.deltaTime * xiaoshispeed;
		Color fadeColor = guiTexture.color;
		float assignedAlpha = (fadeColor.a = fadedAlpha);
		Color appliedColor = (guiTexture.color = fadeColor);
		// The object destroys itself when alpha reaches zero or below.
		if (!(guiTexture.color.a > 0))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public static void Main()
	{
	}
}
