/*
 * Applies area damage to zombies for a set number of frames, then removes itself. Start takes a
 * fresh number from the static globalaoenum counter, which spt_bt also increments for its trigger
 * projectiles. Each contact handler compares that number with the zombie's underaoe stamp, so one
 * instance hits a given zombie once, and then writes its own number there. Blade instances pass
 * pushpower and hit code 5 and spawn blood in the trigger handlers; other instances pass no push
 * and code 4.
 */
using UnityEngine;

public class spt_aoe : MonoBehaviour 
{		
	static public int globalaoenum;
	
	public int myaoenum;
	
	public int deathclock;
	public int pushpower;
	public int damage;
	
	public bool isblade;
	
	public int bttype;
	
	public spt_zombie zombie_spt;
	void Start () 
	{
	   globalaoenum=globalaoenum+1;
	   myaoenum=globalaoenum;
		 
	}
	
	
	void Update () 
	{
	      // The clock counts frames, not seconds: a deathclock of 30 lasts 30 Update calls at any
	      // frame rate.
	      deathclock=deathclock-1;
	
	      if(deathclock<=0)
	      {
	   	       
	         if(isblade)
	         {
				 // Blades are deactivated rather than destroyed, so the object keeps its myaoenum,
				 // since Start runs once per component.
				 gameObject.SetActiveRecursively(false);
				 
			 }
			 else
			 {
				 Destroy(gameObject);
			 }
			 
		  }
	}

	
	void OnCollisionEnter(Collision collision)
	{
				
		if(collision.gameObject.name=="headbox" || collision.gameObject.name=="bodybox")
		{
		    zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
			
			// underaoe holds only the last number that hit the zombie, so instance A, then B, then
			// A again lands three hits.
			if(zombie_spt.underaoe!=myaoenum)
			{
				zombie_spt.underaoe=myaoenum;
				
				if(isblade)
				zombie_spt.behit(damage,pushpower,5);
				else
				zombie_spt.behit(damage,0,4);
			}
		}
	}
	
		void OnTriggerEnter(Collider collision)
	{
		
		if(collision.gameObject.name=="headbox" || collision.gameObject.name=="bodybox")
		{
		    zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
			
			if(zombie_spt.underaoe!=myaoenum)
			{
				zombie_spt.underaoe=myaoenum;
				
				if(isblade)
				{
					zombie_spt.behit(damage,pushpower,5);
					
					Vector3 bloodpos;
					Vector3 blooddir;
					// Blood spawns within 0.2 in x and 0.1 in y of this object, at 0.1 less z than
					// the hit box. The direction argument is a point up to 1 away from it in x and
					// y.
					bloodpos=new Vector3(this.transform.position.x+Random.Range(-0.2f,0.2f),this.transform.position.y+Random.Range(-0.1f,0.1f),collision.transform.position.z-0.1f);
					blooddir=new Vector3(bloodpos.x+Random.Range(-1.0f,1.0f),bloodpos.y+Random.Range(-1.0f,1.0f),bloodpos.z);
					
		            spt_test_main.callsp(5,bloodpos,blooddir);
				}
				else
				zombie_spt.behit(damage,0,4);

			}
			
			// This counts every head or body entry, including ones the underaoe check skipped.
			spt_test_main.shots[bttype]++;
		}
		
	}
	
	void OnTriggerStay(Collider collision)
	{
		
		if(collision.gameObject.name=="headbox" || collision.gameObject.name=="bodybox")
		{
		    zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
			
			if(zombie_spt.underaoe!=myaoenum)
			{
				zombie_spt.underaoe=myaoenum;
				
				if(isblade)
				{
					zombie_spt.behit(damage,pushpower,5);
					
					Vector3 bloodpos;
					Vector3 blooddir;
					bloodpos=new Vector3(this.transform.position.x+Random.Range(-0.2f,0.2f),this.transform.position.y+Random.Range(-0.1f,0.1f),collision.transform.position.z-0.1f);
					// Here the direction is a random x,y offset with zero z, not a point near
					// bloodpos.
					blooddir=new Vector3(Random.Range(-1.0f,1.0f),Random.Range(-1.0f,1.0f),0);
					
		            spt_test_main.callsp(5,bloodpos,blooddir);
				}
				else
				zombie_spt.behit(damage,0,4);

				// In the stay callback this counts only entries that land a new hit.
				spt_test_main.shots[bttype]++;
			}
		}
		
	}
	
	
}
