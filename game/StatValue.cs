/*
 * Label showing one PlayerPrefs statistic as a raw number, a headshot rate or an honour title from
 * MainMenuHandler. It subscribes to a sibling StatReset so it refreshes after a reset.
 */
using UnityEngine;

public class StatValue : MonoBehaviour 
{
	
	UILabel mLabel;
	public string keyName;
	private MainMenuHandler handler;
	public bool isRate;
	public bool isWeapon;
	
	void Awake()
	{
		handler = GameObject.Find("MainMenuHandler").GetComponent<MainMenuHandler>();
	}
	
	void Start() 
	{
		mLabel = GetComponent<UILabel>();
		// Searches the parent's children, so the StatReset must share this parent.
		StatReset reset = transform.parent.gameObject.GetComponentInChildren<StatReset>();
		reset.reset += GetValue;
		GetValue();
	}
	
	public void GetValue()
	{
		if(isRate)
		{
			// Uses integer math: 37 headshots in 120 kills gives 370000/120=3083, then /100=30, so
			// the label shows 30%.
			if(PlayerPrefs.GetInt("totalkill") != 0)
				mLabel.text = ((10000 * PlayerPrefs.GetInt("totalheadshot")) / PlayerPrefs.GetInt("totalkill")) / 100 + "%";
			else
				mLabel.text = 0 + "%";
		}
		else if(isWeapon)
		{
			mLabel.text = GetWeaponLabel();
		}
		else
		{
			mLabel.text = PlayerPrefs.GetInt(keyName).ToString();
		}
	}
	
	private string GetWeaponLabel()
	{
		int value = PlayerPrefs.GetInt(keyName);
		// Tests thresholds from the top down, so honour needs five entries; for example, 3000
		// yields honour[2].
		if(value >= 10000)
			return handler.honour[4];
		else if(value >= 5000)
			return handler.honour[3];
		else if(value >= 2500)
			return handler.honour[2];
		else if(value >= 1000)
			return handler.honour[1];
		else
			return handler.honour[0];
	}
}
