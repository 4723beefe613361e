/*
 * Shared main-menu helper. On Start it finds the Panel and Cover objects and runs the first-launch
 * resets once. It offers two effects that spawn prefabs at the last UI hit point, and button
 * scripts call both on press.
 */
using UnityEngine;

public class MainMenuHandler : MonoBehaviour 
{
	
	GameObject panel;
	GameObject cover;
	public string[] honour;
	
	void Start()
	{
		panel = GameObject.Find("Panel");
		cover = GameObject.Find("Cover");
		// GetInt returns 0 for a missing key, so these resets run only before the flag is first
		// stored.
		if(PlayerPrefs.GetInt("firsttimegame") == 0)
		{
			PlayerPrefs.SetInt("firsttimegame", 1);
			GameData.ResetOption();
			GameData.ResetGame();
		}

		// Copies the int setting into a float key on every start.
		PlayerPrefs.SetFloat("Sound" , PlayerPrefs.GetInt("enablesound"));
	}
	
	public void TitlePush()
	{
		GameObject push = Instantiate(Resources.Load("MainMenu/menu_push")) as GameObject;
		push.transform.parent = panel.transform;
		// Puts the effect where the latest NGUI raycast hit, which is the pressed spot.
		push.transform.position = UICamera.lastHit.point;
		push.transform.localScale = new Vector3(143f, 134f, 1f);
		iTween.ShakePosition(cover, iTween.Hash("y", 0.05, "time", 0.2f));
	}
	
	public void TitleBlood()
	{
		GameObject blood = Instantiate(Resources.Load("MainMenu/menu_blood")) as GameObject;
		blood.transform.parent = panel.transform;
		blood.transform.position = UICamera.lastHit.point;
		blood.transform.localScale = new Vector3(214f, 176.5f, 1f);
	}
}
