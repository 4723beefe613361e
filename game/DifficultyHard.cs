/*
 * Menu button that starts a new game in hard mode. Pressing it plays the shared menu effects, sets
 * static flags on other scripts and loads the loading scene; releasing it shows the normal sprite
 * again.
 */
using UnityEngine;

public class DifficultyHard : MonoBehaviour 
{
	
	const string NORMAL = "menu_newgame_n";
	const string PRESS = "menu_newgame_p";
	
	private MainMenuHandler handler;
	private UISprite sprite;
	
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
			spt_test_main.hardmode = true;
			spt_test_main.newgame = true;//新游戏标志
			spt_test_main.levelnum = 1;
			spt_mainmenu.needload = 4;
			spt_picmanager.quedingpic(0,4,1);

			// Static fields outlive the scene load, so they are set first.
			Application.LoadLevel("loading");
		}
		else
		{
			sprite.spriteName = NORMAL;
		}
		// Resizes the sprite to match the image chosen in either branch.
		sprite.MakePixelPerfect();
	}
}
