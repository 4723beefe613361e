/*
 * Drives a warning indicator. changeto sets the level and tints the texture from green toward red,
 * with pure red at level 10 or above or when mustred is set. Update swings curalpha between 0 and
 * 0.6 at level/5 per second.
 */
using UnityEngine;

public class spt_eye : MonoBehaviour {

	// Use this for initialization
	
	public float warninglevel;
	public bool mustred;
	
	public float alphaadd;
	public float curalpha;
	
	void Start () 
	{
		
		alphaadd=1;
		curalpha=guiTexture.color.a;

	}
	
	// Update is called once per frame
	void Update () {
	
	
		if(warninglevel>0)
		{
		    curalpha=curalpha+alphaadd*warninglevel*Time.deltaTime/5;
			
			if(curalpha>0.6f)
			{
				curalpha=0.6f;
		   		alphaadd=-1;
			}
			else if(curalpha<0)
			{
				curalpha=0;
		   		alphaadd=1;
			}
			
		}
		else
		 curalpha=0;
	
	}
	
	public void changeto(float tempwarninglevel,bool tempmustred)
	{
		warninglevel=tempwarninglevel;
		mustred=tempmustred;
		
		if(warninglevel>0)
        {
		 if(mustred)
		{
		 guiTexture.color=new Color(1,0,0);
		}
		else
		{
		 // At level 5 the tint is (0.6,1,0), at 7.5 it is (0.8,0.5,0), and at 10 it reaches red,
		 // so the colour has no jump.
		 if(warninglevel<=5)
		 guiTexture.color=new Color(0.12f*warninglevel,1,0);	
		 else if(warninglevel<10)
		 guiTexture.color=new Color(0.6f+0.08f*(warninglevel-5),1-0.2f*(warninglevel-5),0);
		 else
		 guiTexture.color=new Color(1,0,0);	
		}
		}
		
		
		Color tempcolor=this.guiTexture.color;
		tempcolor.a=curalpha;
		this.guiTexture.color=tempcolor;
		
	}
	
	
	
}
