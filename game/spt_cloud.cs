/*
 * Scrolls the main texture sideways at 0.01 per second, wrapping so one full cycle takes 100
 * seconds.
 */
using UnityEngine;

public class spt_cloud : MonoBehaviour {

	// Update is called once per frame
	public Vector2 curoffset;
	void Update () {
		
		curoffset=renderer.material.GetTextureOffset("_MainTex");
		curoffset.x+=Time.deltaTime*0.01f;
		
		if(curoffset.x>1)
		curoffset.x-=1;
		
		renderer.material.SetTextureOffset("_MainTex",curoffset);

	}
}
