/*
 * Spawns a grenade at its own position every 21 frames, with random x,y velocity up to 10 and
 * random spin about z.
 */
using UnityEngine;

public class spt_glauncher : MonoBehaviour {
	
	public int brush;
	
	
	// Update is called once per frame
	void Update () {
	
		brush++;
		
		// brush counts 1 to 21 before this fires, so the spawn rate depends on frame rate.
		if(brush>20)
		{
		brush=0;
			
		GameObject grenade_prefab=(GameObject)Resources.Load("Prefabs/grenade",typeof(GameObject));
		grenade_prefab=(GameObject)Instantiate(grenade_prefab);
		grenade_prefab.transform.position=this.gameObject.transform.position;
		grenade_prefab.rigidbody.velocity=new Vector3(Random.Range(-10f,10f),Random.Range(-10f,10f),0);
		Vector3 tempangular=grenade_prefab.rigidbody.angularVelocity;
		tempangular.z=Random.Range(-10f,10f);
		grenade_prefab.rigidbody.angularVelocity=tempangular;
		}
	}
}
