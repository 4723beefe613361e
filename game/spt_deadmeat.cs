/*
 * Plays the "splash" animation from its start at 0.65 speed and destroys the object two seconds
 * later.
 */
using UnityEngine;

public class spt_deadmeat : MonoBehaviour 
{		
	public float deathclock;
	void Start () 
	{
	   deathclock=2;
	   this.gameObject.animation["splash"].time=0;
	   animation["splash"].speed=0.65f;
	   this.gameObject.animation.Play("splash");
	}
	
	
	void Update () 
	{
			deathclock-=Time.deltaTime;
		
		if(deathclock<=0)
		Destroy(this.gameObject);
	}
}
