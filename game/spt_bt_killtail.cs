/*
 * Waits until needkill is set from outside, then destroys its object after 0.5 seconds.
 */
using UnityEngine;

public class spt_bt_killtail : MonoBehaviour {

	
	public bool needkill;
	public float killtime;
	void Start () 
	{
	   needkill=false;
	   killtime=0.5f;
	}
	
	
	void Update () 
	{
	   if(needkill)
	   {
	      if(killtime<=0)
	   	   Destroy(transform.gameObject);
	      else
           killtime-=Time.deltaTime;
	    }

	}
}
