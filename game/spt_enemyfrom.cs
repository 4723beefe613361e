/*
 * Pulses a GUI texture's alpha between 0 and 0.5 at 3 per second while flash is set.
 * needflash(false) stops the pulse and hides the texture.
 */
using UnityEngine;

public class spt_enemyfrom : MonoBehaviour {

	// Use this for initialization
	
	public bool flash;
	
	public float alphaadd;
	public float curalpha;
	
	void Start () 
	{
		
		alphaadd=3;
		curalpha=guiTexture.color.a;

	}
	
	// Update is called once per frame
	void Update () {
	
	   
		if(flash)
		{
		    curalpha=curalpha+alphaadd*Time.deltaTime;
			
			if(curalpha>0.5f)
			{
				curalpha=0.5f;
		   		alphaadd=-3;
			}
			else if(curalpha<0)
			{
				curalpha=0;
		   		alphaadd=3;
			}
			
			Color tempcolor=this.guiTexture.color;
			tempcolor.a=curalpha;
			this.guiTexture.color=tempcolor;
		}
			
	
	}
	
	
	public void needflash(bool need)
	{
		if(need)
		flash=true;
		else
		{
		// curalpha keeps its last value, so the next flash resumes from there rather than from
		// zero.
		flash=false;
		
		Color tempcolor=this.guiTexture.color;
		tempcolor.a=0;
		this.guiTexture.color=tempcolor;
		}
	}
	
}
