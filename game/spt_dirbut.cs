/*
 * Animates a GUI button texture. Start rescales its inset from a 480x320 layout to the current
 * screen. Update either runs a texture swap started by change(), or shows a 1.2x inset while lager
 * is set. lager is cleared after every frame, so a caller must set it each frame to keep the
 * button enlarged.
 */
using UnityEngine;

public class spt_dirbut : MonoBehaviour {

	public bool lager;
	public Rect intirect;
	
	public bool changing;
	public float changetime;
	public Texture2D changeto;
	
	public float changescale;
	public float changealpha;
	
	public float iphone_w=480;
	public float iphone_h=320;

	// Use this for initialization
	void Start () {
	
		// The inset grows by the screen ratio and shifts by half the extra size to stay centred.
		// With x 100, width 50 and a 960 screen, the width becomes 100 and x becomes 75, keeping
		// the centre at 125.
		intirect.x=this.guiTexture.pixelInset.x-this.guiTexture.pixelInset.width*((Screen.width/iphone_w)-1)/2;
		intirect.y=this.guiTexture.pixelInset.y-this.guiTexture.pixelInset.height*((Screen.height/iphone_h)-1)/2;
		intirect.width=this.guiTexture.pixelInset.width*(Screen.width/iphone_w);
		intirect.height=this.guiTexture.pixelInset.height*(Screen.height/iphone_h);
	}
	
	// Update is called once per frame
	void Update () {
	
		if(changing)
		{
		  // changetime advances 2 per second. Over the first 0.25 s the scale goes from 1 to 1.5
		  // and alpha from 0.5 to 0, the texture swaps, and over the next 0.25 s the values
		  // reverse.
		  if(changetime>1)
		  {
			changing=false;
			changetime=0;
		    changescale=1;
		    changealpha=0.5f;
		  }
		  else if(changetime>0.5f)
		  {
			changescale=2-changetime;
			changealpha=changetime-0.5f;
			changetime+=Time.deltaTime*2;
		  }
		  else
		  {
			changescale=1+changetime;
			changealpha=0.5f-changetime;
			changetime+=Time.deltaTime*2;
			
			if(changetime>0.5f)
			this.guiTexture.texture=changeto;
		  }
		
            this.guiTexture.pixelInset=new Rect(intirect.x*changescale,intirect.y*changescale,intirect.width*changescale,intirect.height*changescale);

          Color tempcolor=this.guiTexture.color;
          tempcolor.a=changealpha;
          this.guiTexture.color=tempcolor;
		}
		else
		{
		   if(lager)
		   {
			   // The x comparison keeps the enlarged inset from being scaled again on later
			   // frames.
			   if(this.guiTexture.pixelInset.x==intirect.x)
			      this.guiTexture.pixelInset=new Rect(intirect.x*1.2f,intirect.y*1.2f,intirect.width*1.2f,intirect.height*1.2f);
		   }
		   else
		   {
			   if(this.guiTexture.pixelInset.x!=intirect.x)
			      this.guiTexture.pixelInset=intirect;
		   }
			   
		   lager=false;
		}	
	}
	
	public void change(Texture2D temptexture)
	{
		changing=true;
		changeto=temptexture;
		
		changetime=0;
		changescale=1;
		changealpha=0.5f;
	}
}
