using UnityEngine;

public class NextDay : MonoBehaviour 
{
	
	const string NORMAL = "nextday_n";
	const string PRESS = "nextday_p";
	
	private UpgradeHandler handler;
	private UISprite sprite;
	
	void Awake()
	{
		handler = GameObject.Find("UpgradeHandler").GetComponent<UpgradeHandler>();
		sprite = GetComponent<UISprite>();
	}
	
	void OnEnable()
	{
		sprite.spriteName = NORMAL;
		sprite.MakePixelPerfect();
	}
	
	/// <summary>
	/// Saves the slots, then has the next level reload what this shop saved in PlayerPrefs.
	/// </summary>
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			sprite.spriteName = PRESS;
			handler.SubmitEquip();
			spt_test_main.needloadgame = true;
			spt_mainmenu.needload = 1;

			Application.LoadLevel("loading");
		}
		else
		{
			sprite.spriteName = NORMAL;
		}
		sprite.MakePixelPerfect();
	}
}
