using UnityEngine;

public class Perk : MonoBehaviour 
{
	
	/// <summary>
	/// The perk's place on the selected gun, 1 to 4.
	/// </summary>
	public int type;
	
	private UpgradeHandler handler;
	
	void Awake()
	{
		handler = GameObject.Find("UpgradeHandler").GetComponent<UpgradeHandler>();
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed)
			handler.SelectedPerk = this;
	}
}
