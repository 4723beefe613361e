using UnityEngine;

public class spt_blackscreen : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		// Fades in at 2 alpha per second and stops once at or past 0.5, so it can overshoot
		// slightly.
		if(this.guiTexture.color.a<0.5f)
		{
			Color tempcolor=this.guiTexture.color;
			tempcolor.a=this.guiTexture.color.a+Time.deltaTime*2;
			this.guiTexture.color=tempcolor;
		}
	}
}
