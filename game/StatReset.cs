/*
 * Button that resets statistics. Pressing it plays the menu effects, clears stats through
 * GameData.ResetStat, and then raises the reset event so that StatValue labels reload.
 */
using UnityEngine;

public class StatReset : MonoBehaviour 
{
	
	const string NORMAL = "stat_reset_n";
	const string PRESS = "stat_reset_p";
	
	private MainMenuHandler handler;
	private UISprite sprite;
	
	public delegate void ResetHandler();
	public event ResetHandler reset;
	
	void Awake()
	{
		handler = GameObject.Find("MainMenuHandler").GetComponent<MainMenuHandler>();
		sprite = GetComponent<UISprite>();
	}
	
	void OnEnable()
	{
		sprite.spriteName = NORMAL;
		sprite.MakePixelPerfect();
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			handler.TitlePush();
			handler.TitleBlood();
			sprite.spriteName = PRESS;
			GameData.ResetStat();
			OnReset();
		}
		else
		{
			sprite.spriteName = NORMAL;
		}
		sprite.MakePixelPerfect();
	}
	
	private void OnReset()
	{
		// The event is null with no subscribers, and the check avoids a NullReferenceException.
		if(reset != null)
			reset();
	}
}
