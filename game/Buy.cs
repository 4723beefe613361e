/*
 * Pressing this shop button passes it, with its clip, volume and pitch, to the UpgradeHandler's
 * purchase check.
 */
using UnityEngine;

public class Buy : MonoBehaviour 
{
	
	public AudioClip audioClip;
	public float volume = 1f;
	public float pitch = 1f;
	
	private UpgradeHandler handler;
	
	void Awake()
	{
		handler = GameObject.Find("UpgradeHandler").GetComponent<UpgradeHandler>();
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed)
			handler.CheckBuy(this);
	}
}
