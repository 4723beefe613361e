/*
 * Drives one fired projectile. Start turns movedir into rigidbody velocity, picks the blood effect
 * from bttype and, for trigger projectiles, draws a number from spt_aoe's shared counter. Solid
 * projectiles resolve in OnCollisionEnter, which damages by the name of the box touched, spawns
 * effects and then strips physics. Trigger projectiles pass through zombies in OnTriggerEnter,
 * hitting each zombie once by its underaoe stamp and losing damage and push per hit, and stop when
 * canhit runs out. Update destroys the object two seconds after Start in both cases.
 */
using UnityEngine;

public class spt_bt : MonoBehaviour {
	
	public Vector2 movedir;
	public float deathclock;
	
	public bool isnew;
	public int damage;
	public int bttype;
	public int pushpower;
	
	public int bloodtype;
	
	/// <summary>
	/// Stays zero for solid projectiles; Start sets it only when the collider is a trigger.
	/// </summary>
	public int myaoenum;
	
	public Transform mytail;
	
	public Vector3 tailendpoint;
	public bool changetail=true;
	
	/// <summary>
	/// Remaining zombie hits; at zero or below, contacts deal no damage.
	/// </summary>
	public int canhit;
	
	public spt_zombie zombie_spt;
	
	public Vector3 bloodpos;
	public Vector3 blooddir;
	
	/// <summary>
	/// Start sets this only for bttype 6 without perk 32; it makes damage and push fade every
	/// frame.
	/// </summary>
	public bool shotgunnerf;
	
	// Use this for initialization
	void Start () {
		
	    // x and y are copied in separately, so the existing z velocity is kept.
	    Vector3 tempvelocity=rigidbody.velocity;
	    tempvelocity.x=movedir.x;
	    rigidbody.velocity=tempvelocity;
	    tempvelocity=rigidbody.velocity;
	    tempvelocity.y=movedir.y;
	    rigidbody.velocity=tempvelocity;
		
		// This overrides any inspector value, so the projectile always lives two seconds.
		deathclock=2;
		
		mytail=this.transform.Find("trail");
		
		if(bttype==6)
			{
			 if(spt_test_main.haveperk[32])
				{shotgunnerf=false;}
		     else
			 	{shotgunnerf=true;}
			}
		
		// bttype values outside 1–6 leave bloodtype at its inspector value.
		switch(bttype)
		{
		case 1 : bloodtype=1; break;
		case 2 : bloodtype=1; break;
		case 3 : bloodtype=5; break;
		case 4 : bloodtype=9; break;
		case 5 : bloodtype=5; break;
		case 6 : 
		            // Integer Random.Range excludes the upper bound, so this yields 1 or 2 at even
		            // odds.
		            if(Random.Range(1,3)==1)
			         {bloodtype=1;}
			        else
			         {bloodtype=5;}
			          break;

		}
		// Only trigger projectiles need their own number for the underaoe check, because solid
		// ones stop at their first contact.
		if(collider.isTrigger)
		{
	      spt_aoe.globalaoenum++;
	      myaoenum=spt_aoe.globalaoenum;
		 }
		 
	}
	
	// Update is called once per frame
	void Update () {
	
		deathclock-=Time.deltaTime;
		
		if(deathclock<=0)
		Destroy(this.gameObject);
		
		if(shotgunnerf)
		{
			// The fade compounds per frame and truncates. At 60 fps the factor is about 0.917, so
			// damage 10 becomes 9, then 8.
			damage=(int)(damage*(1-5*Time.deltaTime));
			pushpower=(int)(pushpower*(1-5*Time.deltaTime));
		}
		
		tailendpoint=this.transform.position;

		
	}
	
		void OnCollisionEnter(Collision collision)
	{
		
	      // This is nonzero only on the first contact, where it shifts the blood position by
	      // movedir times a value between -0.008 and 0.004.
	      float petoffset=0;
		
		if(changetail)
		{
		  petoffset=Random.Range(-0.008f,0.004f);
		
		  changetail=false;
		
		  // The trail child is snapped once to the contact point in x and y, keeping its z.
		  Vector3 tailpos=mytail.position;
		  tailpos.x=collision.contacts[0].point.x;
		  mytail.position=tailpos;
		  tailpos=mytail.position;
		  tailpos.y=collision.contacts[0].point.y;
		  mytail.position=tailpos;
		}

		
		
		if(canhit>0)
		{
		   // Dispatch is by GameObject name, so a box with any other name does nothing here.
		   switch(collision.gameObject.name)
		  {
			case"headbox":
			canhit--;
			zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
		    
			// Perk 3 doubles headshot damage only for bttype 1.
			if(bttype==1 && spt_test_main.haveperk[3])
			{zombie_spt.behit(2*damage,pushpower,1);}
			else
			{zombie_spt.behit(damage,pushpower,1);}
			
			spt_test_main.shots[bttype]++;
						
			// Blood sits 0.01 below the zombie root's z. The direction argument is an absolute
			// point one movedir past the contact, not a vector.
			bloodpos=new Vector3(collision.contacts[0].point.x+movedir.x*petoffset,collision.contacts[0].point.y+movedir.y*petoffset,collision.transform.root.position.z-0.01f);
			blooddir=new Vector3(collision.contacts[0].point.x+movedir.x,collision.contacts[0].point.y+movedir.y,collision.transform.position.z-0.03f);
			spt_test_main.callsp(bloodtype,bloodpos,blooddir);
		    
			break;
			
			case"bodybox":
			canhit--;
		    zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
		    
		    zombie_spt.behit(damage,pushpower,2);
		    spt_test_main.shots[bttype]++;
		    
		    bloodpos=new Vector3(collision.contacts[0].point.x+movedir.x*petoffset,collision.contacts[0].point.y+movedir.y*petoffset,collision.transform.root.position.z-0.01f);
			blooddir=new Vector3(collision.contacts[0].point.x+movedir.x,collision.contacts[0].point.y+movedir.y,collision.transform.position.z-0.03f);
			spt_test_main.callsp(bloodtype,bloodpos,blooddir);
			break;
			
			// With bttype 4 and perk 20, a helmet counts like a head hit (code 1, one canhit
			// used). Otherwise canhit drops to 0, the hit code is 3, and a sound plus effect 13
			// aimed back along the direction replace the blood.
			case"helmbox":
		    if(bttype==4 && spt_test_main.haveperk[20])
			{
			canhit--;
		    zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
		    
		    zombie_spt.behit(damage,pushpower,1);
			}
		    else	
			{
			canhit=0;
			zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
		    
		    zombie_spt.behit(damage,pushpower,3);
		    }
		    spt_test_main.shots[bttype]++;
		    
		    bloodpos=new Vector3(collision.contacts[0].point.x+movedir.x*petoffset,collision.contacts[0].point.y+movedir.y*petoffset,collision.transform.root.position.z-0.01f);
			blooddir=new Vector3(collision.contacts[0].point.x+movedir.x,collision.contacts[0].point.y+movedir.y,collision.transform.position.z-0.03f);
			if(bttype==4 && spt_test_main.haveperk[20])
			{
			spt_test_main.callsp(bloodtype,bloodpos,blooddir);
			}
			else
			{
		      spt_test_main.soundplay(24,this.transform.position);
		      spt_test_main.callsp(13,bloodpos,-blooddir);
		
			}
			
			break;
			
			// Ground, wall and top boxes end all hits and play a sound and effect 13 aimed back
			// along movedir.
			case"groundbox":
		       canhit=0;
		       bloodpos=collision.contacts[0].point;
		       blooddir=movedir;
		       spt_test_main.soundplay(25,this.transform.position);
		       spt_test_main.callsp(13,bloodpos,-blooddir);
			break;
			
			case"wallbox":
		       canhit=0;
		       bloodpos=collision.contacts[0].point;
		       blooddir=movedir;
		       spt_test_main.soundplay(25,this.transform.position);
		       spt_test_main.callsp(13,bloodpos,-blooddir);
			break;
			
			case"topbox":
		       canhit=0;
		       bloodpos=collision.contacts[0].point;
		       blooddir=movedir;
		       spt_test_main.soundplay(25,this.transform.position);
		       spt_test_main.callsp(13,bloodpos,-blooddir);
			break;
		  }
		}
	  
	  
      // This runs for every collision, whatever was hit and whatever canhit is. A solid projectile
      // therefore stops at its first contact, and only its 2 s clock remains.
      rigidbody.velocity=Vector3.zero;		 
      Destroy(rigidbody);
      Destroy(collider);
	     	
	}
	
	
	/// <summary>
	/// For each new zombie, the underaoe stamp makes the head and body boxes count once, canhit
	/// drops, damage is scaled by 0.75 and push by 0.9, both truncated. Damage 20 lands as 20, 15,
	/// 11, 8, and push 10 as 10, 9, 8.
	/// </summary>
	void OnTriggerEnter(Collider collision)
	{
		if(canhit>0)
		{
		   switch(collision.gameObject.name)
		  {
			case"headbox":
			zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
			if(zombie_spt.underaoe!=myaoenum)
			{
			zombie_spt.underaoe=myaoenum;
			
			canhit--;

		    zombie_spt.behit(damage,pushpower,1);
		    
		    spt_test_main.shots[bttype]++;
		    
		    bloodpos=collision.transform.position+new Vector3(0,0,-0.1f);
		    // Blood is placed on the projectile's path at the box's x. From (0,1) with movedir
		    // (10,2) and box x 5, y = 1 + 5/10*2 = 2.
		    bloodpos.y=this.transform.position.y+(bloodpos.x-this.transform.position.x)/movedir.x*movedir.y;
		    blooddir=new Vector3(this.transform.position.x+movedir.x,this.transform.position.y+movedir.y,bloodpos.z-0.1f);
			spt_test_main.callsp(bloodtype,bloodpos,blooddir);
		    damage=(int)(damage*0.75f);
		    pushpower=(int)(pushpower*0.9f);
		    }
		    break;
			
			case"bodybox":
			zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
			if(zombie_spt.underaoe!=myaoenum)
			{
			zombie_spt.underaoe=myaoenum;
			
			canhit--;
		    

		    zombie_spt.behit(damage,pushpower,2);
		    spt_test_main.shots[bttype]++;
		    
		    bloodpos=collision.transform.position+new Vector3(0,0,-0.1f);
		    bloodpos.y=this.transform.position.y+(bloodpos.x-this.transform.position.x)/movedir.x*movedir.y;
		    blooddir=new Vector3(this.transform.position.x+movedir.x,this.transform.position.y+movedir.y,bloodpos.z-0.1f);
			spt_test_main.callsp(bloodtype,bloodpos,blooddir);
		    damage=(int)(damage*0.75f);
		    pushpower=(int)(pushpower*0.9f);
			}
			break;
			
			case"helmbox":
		    if(bttype==4 && spt_test_main.haveperk[20])
			{
			zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
			if(zombie_spt.underaoe!=myaoenum)
			{
			zombie_spt.underaoe=myaoenum;
			
			canhit--;
		    

		    zombie_spt.behit(damage,pushpower,1);
		    spt_test_main.shots[bttype]++;
		    
		    bloodpos=collision.transform.position+new Vector3(0,0,-0.1f);
		    bloodpos.y=this.transform.position.y+(bloodpos.x-this.transform.position.x)/movedir.x*movedir.y;
		    blooddir=new Vector3(this.transform.position.x+movedir.x,this.transform.position.y+movedir.y,bloodpos.z-0.1f);
			spt_test_main.callsp(bloodtype,bloodpos,blooddir);
		    damage=(int)(damage*0.75f);
		    pushpower=(int)(pushpower*0.9f);
			}
		    }
		    else	
			{
			zombie_spt=(spt_zombie)collision.transform.root.gameObject.GetComponent(typeof(spt_zombie));
			if(zombie_spt.underaoe!=myaoenum)
			{
			zombie_spt.underaoe=myaoenum;
			
			// Without perk 20, a helmet ends all further hits, and the check below then stops the
			// projectile.
			canhit=0;

		    zombie_spt.behit(damage,pushpower,3);
		    spt_test_main.shots[bttype]++;
		    
		    bloodpos=collision.transform.position+new Vector3(0,0,-0.1f);
		    bloodpos.y=this.transform.position.y+(bloodpos.x-this.transform.position.x)/movedir.x*movedir.y;
		    blooddir=new Vector3(this.transform.position.x+movedir.x,this.transform.position.y+movedir.y,bloodpos.z-0.1f);
		    spt_test_main.callsp(13,bloodpos,-blooddir);
		    damage=(int)(damage*0.75f);
		    pushpower=(int)(pushpower*0.9f);
			}
		    }
		    break;
		  }
	    }
	   
	    // This runs after any trigger contact, so a projectile with no hits left is stopped even
	    // by boxes the switch ignores.
	    if(canhit<=0)
	    {
		  rigidbody.velocity=Vector3.zero;		 
          Destroy(rigidbody);
          Destroy(collider);
	    }
	}
	
	
}
