/*
 * Shows a door's damage state by picking a texture offset from framepos by hp: above 80 uses frame
 * 0, 41–80 frame 1, 1–40 frame 2, and 0 or less frame 3. framepos needs four entries.
 */
using UnityEngine;

public class spt_door : MonoBehaviour {

	// Use this for initialization
	
	public Vector2[] framepos;
	
	
	
	void Start () 
	{
		renderer.material.SetTextureOffset ("_MainTex", framepos[0]);
	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}



	
	public void changeframe(int myhp)
	{
		if(myhp>80)
		{renderer.material.SetTextureOffset ("_MainTex", framepos[0]);}
		else if(myhp>40)
		{renderer.material.SetTextureOffset ("_MainTex", framepos[1]);}
		else if(myhp>0)
		{renderer.material.SetTextureOffset ("_MainTex", framepos[2]);}
		else
		{renderer.material.SetTextureOffset ("_MainTex", framepos[3]);}
	}
	
}
