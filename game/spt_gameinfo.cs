/*
 * Fades a GUI texture in or out by 0.03 alpha per frame. display() starts from 0 and snaps to 0.5
 * after 16 frames. The fade-out starts from 0.5 and deactivates the object after 16 frames. Each
 * entry call clears the other flag, so the two fades never run together.
 */
using UnityEngine;

public class spt_gameinfo : MonoBehaviour {

	public bool needdisplay;
	public bool needfuckoff;
	
	// Update is called once per frame
	void Update () {
	
		Color tempcolor;
		
		if(needdisplay)
		{
			if(this.guiTexture.color.a<0.5f)
			{
				tempcolor=this.guiTexture.color;
				tempcolor.a=this.guiTexture.color.a+0.03f;
				this.guiTexture.color=tempcolor;
				
				// After 16 steps alpha is 0.48, which passes 0.45 and snaps to 0.5.
				if(this.guiTexture.color.a>0.45f)
				{
					tempcolor=this.guiTexture.color;
					tempcolor.a=0.5f;
					this.guiTexture.color=tempcolor;
					needdisplay=false;
				}
			}
		}
		
		if(needfuckoff)
		{
			tempcolor=this.guiTexture.color;
			tempcolor.a=this.guiTexture.color.a-0.03f;
			this.guiTexture.color=tempcolor;
			
			if(this.guiTexture.color.a<0.05f)
			{
				this.gameObject.active=false;
				needfuckoff=false;
			}
		}
			
	
	}
	
	public void display()
	{
		Color tempcolor=this.guiTexture.color;
		tempcolor.a=0;
		this.guiTexture.color=tempcolor;
		needdisplay=true;
		needfuckoff=false;
	}
	
	public void fuckoff()
	{
		Color tempcolor=this.guiTexture.color;
		tempcolor.a=0.5f;
		this.guiTexture.color=tempcolor;
		needdisplay=false;
		needfuckoff=true;
	}
}
