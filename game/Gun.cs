using UnityEngine;

public class Gun : MonoBehaviour 
{
	
	const string OWN = "_own";
	const string LOCK = "_lock";
	const string SELECT = "_select";
	
	public int type;
	public string ResName;
	public string gunName;
	public string gunInfo;
	public int gunPrice;
	public int ammo;
	public int ammomax;
	public int ammobox;
	public int ammoprice;
	public string[] perkName = new string[4];
	public string[] perkInfo = new string[4];
	public int[] perkPrice = new int[4];
	public string[] PerkRes = new string[4];
	
	private UpgradeHandler handler;
	private UISprite sprite;
	private bool isSelected;
	private bool equiping;
	
	void Awake()
	{
		handler = GameObject.Find("UpgradeHandler").GetComponent<UpgradeHandler>();
		sprite = GetComponent<UISprite>();
		ammo = PlayerPrefs.GetInt("gunammo"+type);
		// As in the OnGUI shop, ammo for guns 1 and 2 is capped at 999 on entry.
		if(type <= 2 && ammo > 999)
			ammo = 999;
		for(int i=0;i<3;i++)
			if(PlayerPrefs.GetInt("gunslot"+i) == type)
				equiping = true;
		ShowTile();
	}
	
	public bool IsSelected
	{
		get { return isSelected; }
		set
		{
			isSelected = value;
			ShowTile();
		}
	}
	
	public bool Equiping
	{
		get { return equiping; }
		set { equiping = value; }
	}
	
	/// <summary>
	/// The tile shows whether the gun is owned, and whether it is selected.
	/// </summary>
	void ShowTile()
	{
		sprite.spriteName = ResName + (PlayerPrefs.GetInt("gunhave"+type) == 1 ? OWN : LOCK) + (isSelected ? SELECT : "");
	}
	
	void OnPress(bool isPressed)
	{
		if(isPressed)
			handler.SelectedGun = this;
	}
}
