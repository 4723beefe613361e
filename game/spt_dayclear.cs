/*
 * Plays a one-shot pop-in on a GUI texture. The texture shrinks from 3x to 1x while fading to 0.5
 * alpha over 0.1 s, holds until 0.6 s, then grows back to 3x while fading out by 0.7 s, and is
 * then deactivated.
 */
using UnityEngine;

public class spt_dayclear : MonoBehaviour {

	
	public float timecounter;
	
	public Rect intirect;
	
	public float alpha;
	
		// Use this for initialization
	void Start () {
	
		intirect=this.guiTexture.pixelInset;
		timecounter=0;
	}
	
	// Update is called once per frame
	void Update () {
		timecounter+=Time.deltaTime;
		
		float changescale=0;
		
		if(timecounter<0.1f)
		{changescale=3-20*timecounter;
		alpha=5*timecounter;
		}
		else if(timecounter>=0.1f & timecounter<=0.6f)
		{changescale=1;
		alpha=0.5f;
		}
		else if(timecounter>=0.6f & timecounter<=0.7f)
		{changescale+=1+20*(timecounter-0.6f);
		alpha=0.5f-5*(timecounter-0.6f);
		}
		else if(timecounter>0.7f)
		{
		this.gameObject.active=false;
		}
		
		// Scaling multiplies x and y too, so the texture moves relative to the screen origin. Past
		// 0.7 s, changescale stays 0 and the inset collapses.
		this.guiTexture.pixelInset=new Rect(intirect.x*changescale,intirect.y*changescale,intirect.width*changescale,intirect.height*changescale);

		Color tempcolor=this.guiTexture.color;
		tempcolor.a=alpha;
		this.guiTexture.color=tempcolor;
		
	}
}
