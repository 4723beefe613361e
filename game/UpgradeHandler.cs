/*
 * Runs a shop screen where the player picks one of seven guns and its four perks, buys guns, perks
 * and ammo with money kept in PlayerPrefs, and chooses up to three equipped guns. Awake loads the
 * saved gun slots, and Start finds the UI objects by name, loads money and perk ownership, then
 * selects the first gun. Assigning SelectedGun refreshes the icons, ammo label and Info3 panel,
 * and assigning SelectedPerk switches that panel to one perk. The purchase methods check ownership
 * and money, write the results to PlayerPrefs and call SetMoney. A message shown in Info2 replaces
 * Info3 for SHOW_TIME seconds, after which Update swaps the two back.
 */
using UnityEngine;

public class UpgradeHandler : MonoBehaviour
{
	//const variable
	const float SHOW_TIME = 2.0f;

	//private variable
	Gun selectedGun;
	Perk selectedPerk;
	
	//public variable
	Gun[] guns = new Gun[7];
	public Equip equip;
	public GameObject cursorGun;
	public GameObject cursorPerk;
	/// <summary>
	/// Three slots holding gun type numbers 1 to 7, where 0 means empty; Equip and Unequip keep the
	/// filled slots packed at the front.
	/// </summary>
	public int[] equipedGun = new int[3];
	public UISprite[] mod = new UISprite[4];
	UISprite showGun;
	BuyAmmo buyAmmo;
	UILabel labelAmmo;
	UILabel labelDay;
	UILabel labelScore;
	public UILabel labelMoney;
	/// <summary>
	/// Perk ownership flags indexed [gun type - 1, perk type - 1], where 1 means owned.
	/// </summary>
	public int[,] perk = new int[7,4];
	GameObject info3;
	UILabel info3Price;
	UILabel info3Title;
	UILabel info3Info;
	GameObject info2;
	UILabel info2Title;
	UILabel info2Info;
	public string[] info2TitleString;
	public string[] info2InfoString;
	public string own;
	public string price;
	/// <summary>
	/// Off-screen position (x = -1024) that hides the perk cursor whenever the gun changes.
	/// </summary>
	Vector3 cursorPerkPos = new Vector3(-1024,0,-1);
	/// <summary>
	/// Countdown for the Info2 message; 0 means no message is showing.
	/// </summary>
	float showInfo2Time;

	public int playerMoney;
	/// <summary>
	/// Cost of the most recent purchase, which SetMoney(true) adds to "totalmoneyspent".
	/// </summary>
	public int spentMoney;
	
	void Awake()
	{
		for(int i=0;i<equipedGun.Length;i++)
			equipedGun[i] = PlayerPrefs.GetInt("gunslot"+i);
		
		equip = GameObject.Find("Equip").GetComponent<Equip>();
	}
	
	// Use this for initialization
	void Start()
	{
		for(int i=0;i<guns.Length;i++)
			guns[i] = GameObject.Find("Weapon"+(i+1)).GetComponent<Gun>();
		
		cursorGun = GameObject.Find("CursorGun");
		cursorPerk = GameObject.Find("CursorPerk");

		showGun = GameObject.Find("ShowGun").GetComponent<UISprite>();
		
		for(int i=0;i<mod.Length;i++)
			mod[i] = GameObject.Find("Mod"+(i+1)).GetComponent<UISprite>();

		labelAmmo = GameObject.Find("LabelAmmo").GetComponent<UILabel>();
		labelDay = GameObject.Find("LabelDay").GetComponent<UILabel>();
		labelDay.text = PlayerPrefs.GetInt("levelnum")+"/25";
		labelScore = GameObject.Find("LabelScore").GetComponent<UILabel>();
		labelScore.text = PlayerPrefs.GetInt("thisgamescore").ToString();
		labelMoney = GameObject.Find("LabelMoney").GetComponent<UILabel>();
		playerMoney = PlayerPrefs.GetInt("playermoney");
		spentMoney = 0;
		labelMoney.text = ""+playerMoney;
		
		buyAmmo = GameObject.Find("BuyAmmo").GetComponent<BuyAmmo>();
		
		// Perk keys use a stride of 6 per gun, so gun index 2 with perk index 1 reads
		// "haveperk13".
		for(int i=0;i<7;i++)
			for(int j=0;j<4;j++)
				perk[i,j] = PlayerPrefs.GetInt("haveperk"+((i*6)+j));
		
		// Applies already-owned perk effects on load, the same effects that CheckBuy applies at
		// the moment of purchase.
		if(perk[6,1] == 1)
			guns[6].ammomax = 75;
		if(perk[1,3] == 1)
			guns[1].ammo = 999;
		
		info3 = GameObject.Find("Info3");
		info3Price = GameObject.Find("Info3Price").GetComponent<UILabel>();
		info3Title = GameObject.Find("Info3Title").GetComponent<UILabel>();
		info3Info = GameObject.Find("Info3Info").GetComponent<UILabel>();
		info2 = GameObject.Find("Info2");
		info2Title = GameObject.Find("Info2Title").GetComponent<UILabel>();
		info2Info = GameObject.Find("Info2Info").GetComponent<UILabel>();
		// Assigning through the property runs the full refresh; because selectedGun is still null,
		// the cursor is placed without tweening.
		SelectedGun = guns[0];
	}
	
	// Update is called once per frame
	void Update()
	{
		if(showInfo2Time>0)
		{
			showInfo2Time -= Time.deltaTime;
			if(showInfo2Time <= 0)
			{
				showInfo2Time = 0;
				info3.transform.localPosition = new Vector3(0,0,0);
				info2.transform.localPosition = new Vector3(-1024,0,0);
			}
		}
	}
	
	public Gun SelectedGun
	{
		get { return selectedGun; }
		set
		{
			// The first assignment sets the gun directly, reselecting the current gun returns
			// before any refresh, and a new gun deselects the old one and tweens the cursor over
			// 0.2 s.
			if(selectedGun == null)
			{
				selectedGun = value;
				selectedGun.IsSelected=true;
			}
			else
				if (selectedGun.Equals(value))
					return;
			else
			{
				selectedGun.IsSelected=false;
				selectedGun = value;
				selectedGun.IsSelected=true;
				iTween.MoveTo(cursorGun,selectedGun.gameObject.transform.position, 0.2f);
			}
			// The perk cursor is hidden because CheckGunInfo clears selectedPerk, so the next
			// purchase targets the gun itself.
			cursorPerk.transform.localPosition = cursorPerkPos;
			showGun.spriteName = "icon_"+selectedGun.ResName;
			labelAmmo.text = selectedGun.ammo+"/"+selectedGun.ammomax;
			CheckAmmoBuy();
			CheckPerk();
			CheckGunInfo();
			for(int i=0;i<mod.Length;i++)
			{
				// Each perk icon fades in from alpha 0 to 1 over 0.3 s.
				mod[i].color = new Color(1,1,1,0);
				iTween.ColorTo(mod[i].gameObject,iTween.Hash("a",1,"time",0.3));
			}
			equip.Equiping = selectedGun.Equiping;
			// The cursor width follows the gun's x scale plus 60, and its height is fixed at 128.
			cursorGun.transform.localScale = new Vector3(selectedGun.gameObject.transform.localScale.x + 60f, 128f, 1);
		}
	}
	
	public Perk SelectedPerk
	{
		get { return selectedPerk; }
		set
		{
			// Perk selection is ignored unless the selected gun is owned, so selectedPerk stays
			// null for guns the player has not bought.
			if(PlayerPrefs.GetInt("gunhave"+selectedGun.type) == 1)
			{
			selectedPerk = value;
			cursorPerk.transform.position = mod[selectedPerk.type-1].gameObject.transform.position;
			CheckPerkInfo();
			}
		}
	}
	
	/// <summary>
	/// Saves playerMoney and updates the label; when isSpent is true, spentMoney is also added to
	/// the running total.
	/// </summary>
	public void SetMoney(bool isSpent)
	{
		PlayerPrefs.SetInt("playermoney",playerMoney);
		if(isSpent)
			PlayerPrefs.SetInt("totalmoneyspent",PlayerPrefs.GetInt("totalmoneyspent") + spentMoney);
		
		labelMoney.text = ""+playerMoney;
	}
		
	void CheckAmmoBuy()
	{
		// When ammo is full, the buy button shows "ammo_full", except for gun type 7, which always
		// keeps its own sprites.
		if(selectedGun.ammo == selectedGun.ammomax && selectedGun.type != 7)
		{
			buyAmmo.normal = "ammo_full";
			buyAmmo.press = "ammo_full";
		}
		else
		{
			buyAmmo.normal = selectedGun.ResName +"_n";
			buyAmmo.press = selectedGun.ResName +"_p";
		}
		buyAmmo.sprite.spriteName = buyAmmo.normal;
	}
	
	void CheckPerk()
	{
		for(int i=0;i<mod.Length;i++)
		{
			if(perk[selectedGun.type-1,i]==1)
				mod[i].spriteName = selectedGun.PerkRes[i];
			else
				mod[i].spriteName = "null_mod1";
		}
	}
	
	void CheckGunInfo()
	{
		// Shows the own label when the gun is bought, otherwise "price:" followed by the gun's
		// price.
		ShowInfo3(PlayerPrefs.GetInt("gunhave"+selectedGun.type)==1?own:(price+":"+selectedGun.gunPrice),selectedGun.gunName,selectedGun.gunInfo);
		selectedPerk = null;
	}
	
	void CheckPerkInfo()
	{
		ShowInfo3(perk[selectedGun.type-1,selectedPerk.type-1]==1?own:(price+":"+selectedGun.perkPrice[selectedPerk.type-1]),selectedGun.perkName[selectedPerk.type-1],selectedGun.perkInfo[selectedPerk.type-1]);
	}
	
	/// <summary>
	/// With no perk selected this buys the gun, and otherwise it buys the perk. Message indexes are
	/// 1 for already owned, 3 for not enough money and 5 for success. For example, 500 money and a
	/// 300 perk leave 200, with spentMoney set to 300.
	/// </summary>
	public void CheckBuy(Buy buy)
	{
		if(selectedPerk==null)
		{
			if(PlayerPrefs.GetInt("gunhave"+selectedGun.type)==1)
			{
				ShowInfo2(info2TitleString[1],info2InfoString[1]);
				return;
			}
			if(playerMoney<selectedGun.gunPrice)
			{
				ShowInfo2(info2TitleString[3],info2InfoString[3]);
				return;
			}
			ShowInfo2(info2TitleString[5],info2InfoString[5]);
			info3Price.text = "[FF6600]"+own+"[-]";
			PlayerPrefs.SetInt("gunhave"+selectedGun.type,1);
			playerMoney -= selectedGun.gunPrice;
			spentMoney = selectedGun.gunPrice;
			SetMoney(true);
			selectedGun.IsSelected=true;
			NGUITools.PlaySound(buy.audioClip,buy.volume,buy.pitch);
		}
		else
		{
			if (PlayerPrefs.GetInt("haveperk" + (((selectedGun.type-1) * 6) + selectedPerk.type - 1)) == 1)
			{
				ShowInfo2(info2TitleString[1],info2InfoString[1]);
				return;
			}
			if(playerMoney<selectedGun.perkPrice[selectedPerk.type-1])
			{
				ShowInfo2(info2TitleString[3],info2InfoString[3]);
				return;
			}	
			else
			{
				ShowInfo2(info2TitleString[5],info2InfoString[5]);
				info3Price.text = "[FF6600]"+own+"[-]";
				
				
				PlayerPrefs.SetInt("haveperk" + (((selectedGun.type-1) * 6) + selectedPerk.type - 1), 1);

				// The in-memory array is updated too, so CheckPerk and CheckPerkInfo see the new
				// perk without reloading PlayerPrefs.
				perk[selectedGun.type-1,selectedPerk.type-1] = 1;
				
				playerMoney -= selectedGun.perkPrice[selectedPerk.type-1];
				spentMoney = selectedGun.perkPrice[selectedPerk.type-1];
				SetMoney(true);
				mod[selectedPerk.type-1].spriteName = selectedGun.PerkRes[selectedPerk.type-1];
				// Perk effects take hold immediately, matching the checks in Start.
				if(selectedGun.type==7 && selectedPerk.type==2)
				{
					guns[selectedGun.type-1].ammomax = 75;
					labelAmmo.text = selectedGun.ammo+"/"+selectedGun.ammomax;
				}
				if(selectedGun.type==2 && selectedPerk.type==4)
				{
					guns[selectedGun.type-1].ammo = 999;
					labelAmmo.text = selectedGun.ammo+"/"+selectedGun.ammomax;
				}
				NGUITools.PlaySound(buy.audioClip,buy.volume,buy.pitch);
			}
		}
	}
	
	/// <summary>
	/// Message 7 means the gun is not owned and message 2 means ammo is full. A purchase adds
	/// ammobox and clamps the total, so 20 ammo plus a box of 30 with a maximum of 40 gives 40.
	/// </summary>
	public void CheckBuyAmmo()
	{
		if (PlayerPrefs.GetInt("gunhave"+selectedGun.type) == 0)
		{
			ShowInfo2(info2TitleString[7],info2InfoString[7]);
			return;
		}
		if (selectedGun.ammo == selectedGun.ammomax)
		{
			ShowInfo2(info2TitleString[2],info2InfoString[2]);
		}
		else
		{
			if(playerMoney<selectedGun.ammoprice)
			{
				ShowInfo2(info2TitleString[3],info2InfoString[3]);
			}
			else
			{
				selectedGun.ammo += selectedGun.ammobox;
				if (selectedGun.ammo > selectedGun.ammomax)
					selectedGun.ammo = selectedGun.ammomax;
				labelAmmo.text = selectedGun.ammo+"/"+selectedGun.ammomax;
				PlayerPrefs.SetInt("gunammo"+selectedGun.type,selectedGun.ammo);
				playerMoney -= selectedGun.ammoprice;
				spentMoney = selectedGun.ammoprice;
				SetMoney(true);
				CheckAmmoBuy();
			}
		}
	}
	
	/// <summary>
	/// Toggles whether the selected gun is equipped and mirrors the new state to the Equip
	/// component; the toggle is refused for unowned guns and for unequips that CanUnequip rejects.
	/// </summary>
	public void CheckEquip()
	{
		if (PlayerPrefs.GetInt("gunhave"+selectedGun.type) == 0)
		{
			ShowInfo2(info2TitleString[7],info2InfoString[7]);
			return;
		}
		if(selectedGun.Equiping)
		{
			if(!CanUnequip())
			{
				ShowInfo2(info2TitleString[8],info2InfoString[8]);
				return;
			}
			Unequip();
		}
		else
		{
			Equip();
		}
		selectedGun.Equiping = !(selectedGun.Equiping);
		equip.Equiping = selectedGun.Equiping;
	}
	
	/// <summary>
	/// Brings Info3 to the origin, moves Info2 off-screen and wraps the price and title in an NGUI
	/// colour tag.
	/// </summary>
	void ShowInfo3(string price, string title,string info)
	{
		info3.transform.localPosition = new Vector3(0,0,0);
		info2.transform.localPosition = new Vector3(-1024,0,0);
		info3Price.text = "[FF6600]"+price+"[-]";
		info3Title.text = "[FF6600]"+title+"[-]";
		info3Info.text = info;
	}
	
	/// <summary>
	/// Does the reverse swap of ShowInfo3 and starts the countdown that Update uses to swap back.
	/// </summary>
	void ShowInfo2(string title,string info)
	{
		info2.transform.localPosition = new Vector3(0,0,0);
		info3.transform.localPosition = new Vector3(-1024,0,0);
		showInfo2Time = SHOW_TIME;
		info2Title.text = "[FF6600]"+title+"[-]";
		info2Info.text = info;
	}

	/// <summary>
	/// Returns false when two or more slots are empty, so the last equipped gun cannot be removed;
	/// for example, {3,0,0} gives j = 2.
	/// </summary>
	bool CanUnequip()
	{
	int j = 0;
	for(int i=0;i<equipedGun.Length;i++)
		if(equipedGun[i]==0)
			j++;
	if(j>=2)
		return false;
	return true;
	}

	/// <summary>
	/// Clears the matching slot and shifts the later slots left, so removing 2 from {2,5,3} gives
	/// {5,3,0}.
	/// </summary>
	void Unequip()
	{
	for(int i=0;i<equipedGun.Length;i++)
	{
		if(equipedGun[i] == selectedGun.type)
		{
			equipedGun[i] = 0;
			if(i==0)
			{
				equipedGun[0] = equipedGun[1];
				equipedGun[1] = equipedGun[2];
				equipedGun[2] = 0;
			}
			else
				if(i==1)
			{
				equipedGun[1] = equipedGun[2];
				equipedGun[2] = 0;
			}
			break;
		}
	}
	}

	/// <summary>
	/// Fills the first empty slot, or when all slots are full evicts slot 0 and clears that gun's
	/// Equiping flag; for example, equipping 4 into {1,2,3} gives {2,3,4}.
	/// </summary>
	void Equip()
	{
	for(int i=0;i<equipedGun.Length;i++)
	{
		if(equipedGun[i] == 0)
		{
			equipedGun[i] = selectedGun.type;
			return;
		}
	}
	
	guns[equipedGun[0]-1].Equiping = false;
	equipedGun[0] = equipedGun[1];
	equipedGun[1] = equipedGun[2];
	equipedGun[2] = selectedGun.type;
	}

	/// <summary>
	/// If gun 5 is first and another gun follows, the two swap, so {5,2,0} becomes {2,5,0} before
	/// the slots are saved.
	/// </summary>
	public void SubmitEquip()
	{
	if(equipedGun[0] == 5 && equipedGun[1] != 0)
	{
		equipedGun[0] = equipedGun[1];
		equipedGun[1] = 5;
	}
		for(int i=0;i<equipedGun.Length;i++)
			PlayerPrefs.SetInt("gunslot"+i,equipedGun[i]);
	}
	
}
