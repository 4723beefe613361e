/*
 * Runs a shop screen for buying guns, per-gun perks and ammo, choosing which owned guns fill three
 * equip slots, and confirming the move to the next level. All persistent state lives in static
 * fields of spt_test_main (gunhave, gunslot, gunammo, haveperk, playermoney), which Start loads
 * through loadgame and the next-level confirmation saves through savegame. Start scales every
 * layout rect from a 480x320 design size to the real screen and rebuilds the local gun-to-slot
 * map. Each frame, Update reads the first touch, changes that state, sets infotype and calls
 * changeinfo to refresh the info panel. OnGUI then draws only from the resulting fields.
 */
using UnityEngine;

public class spt_upgrade : MonoBehaviour 
{
	/// <summary>
	/// Yes/no buttons of the next-level confirmation overlay; like every Rect here, they are
	/// authored in 480x320 units and scaled once by ZoomRect.
	/// </summary>
	public Rect NEXT_YES_RECT;
	public Rect NEXT_NO_RECT;
	//货物图标
	public Rect[] GUN_SMALLRECT;
	/// <summary>
	/// Marker drawn over a gun icon when that gun sits in an equip slot; indexed by gun id 1..7,
	/// like the other per-gun arrays.
	/// </summary>
	public Rect[] GUN_E_RECT;
	public Texture2D GUN_E_ICON;
	public Texture2D[] GUN_SMALLICON;
	/// <summary>
	/// Owned guns use the plain or _SELECT icon and unowned guns use the _NOHAVE pair; the selected
	/// gun gets the _SELECT variant.
	/// </summary>
	public Texture2D[] GUN_SMALLICON_SELECT;
	public Texture2D[] GUN_SMALLICON_NOHAVE;
	public Texture2D[] GUN_SMALLICON_NOHAVE_SELECT;
	public Rect GUN_BIGRECT;
	public Texture2D[] GUN_BIGICON;
	public Rect[] GUN_EQUPIRECT;
	//货物价格
	public int[] gunprice;
	//购买子弹
	public Rect BUYAMMO_RECT;
	public Texture2D[] BUYAMMO_ICON;
	public Texture2D[] BUYAMMO_PUSING_ICON;
	//装备按钮
	public Rect EQUPI_RECT;
	/// <summary>
	/// Indices 0/1 are normal/pressed while the selected gun is equipped, and 2/3 are
	/// normal/pressed while it is not.
	/// </summary>
	public Texture2D[] EQUPI_ICON;
	//购买按钮
	public Rect BUY_RECT;
	public Texture2D[] BUY_ICON;
	//下一关
	public Rect NEXT_RECT;
	public Rect AMMO_RECT;
	public Rect MONEY_RECT;
	public Rect DAY_RECT;
	public Rect SCORE_RECT;
	//技能
	public Rect[] PERK_RECT;
	public Texture2D PERK_SELECT_ICON;
	public Rect ZOMBAY_RECT;
	public Texture2D ZOMBAY_ICON;
	/// <summary>
	/// While true, the overlay is drawn over everything and touches are tested only against the
	/// yes/no buttons.
	/// </summary>
	public bool nextday;
	/// <summary>
	/// Gun id 1..7 shown in the big icon and info panel; it indexes every per-gun array.
	/// </summary>
	public int gunselect = 1;
	/// <summary>
	/// Index 0..3 into upgradeitem, or -1 when no perk slot is selected.
	/// </summary>
	public int perkselect = -1;
	//升级出错提示
	public int errortype = 0;
	public Texture2D NEXTDAY_ICON;
	
	/// <summary>
	/// Highlight frame that Update eases toward TARGET_RECT each frame.
	/// </summary>
	public Rect HEIKUANG_RECT;
	public Rect TARGET_RECT;
	public Texture2D HEIKUANG_ICON;
	
	/// <summary>
	/// Number of non-zero entries in spt_test_main.gunslot, kept between 0 and 3.
	/// </summary>
	public int equiping = 0;
	/// <summary>
	/// Inverse of gunslot: for each gun id, the slot 0..2 holding it, or -1. Start writes only
	/// equipped guns, so the other entries must already be -1.
	/// </summary>
	public int[] gunequip;
	public bool[] haveperk;
	/// <summary>
	/// The four perk ids of the selected gun; gun i uses ids 6*(i-1) to 6*(i-1)+3, so gun 3 uses
	/// 12..15.
	/// </summary>
	public int[] upgradeitem;
	/// <summary>
	/// Per gun id: ammo cap, rounds added per purchase, and price per purchase.
	/// </summary>
	public int[] ammomax;
	public int[] ammobox;
	public int[] ammoprice;
	//字体
	public GUIStyle style1;
	public GUIStyle style2;
	public GUIStyle style3;
	public GUIStyle style4;
	public Vector2 touchPosition;
	public iPhoneTouchPhase touchphase;
	public iPhoneTouchPhase lasttouchphase;
	/// <summary>
	/// True only on the first frame a touch reaches Ended, so a purchase or equip fires once per
	/// release and not on every frame the phase stays Ended.
	/// </summary>
	public bool firstend = false;
	/// <summary>
	/// The pressed flags are cleared at the top of every Update and set again while a finger rests
	/// on the button, which lets OnGUI pick the pressed texture.
	/// </summary>
	public bool buybuttondown = false;
	public bool isequiping = false;
	public bool equipbuttondown = false;
	public bool ammobuttondown = false;
	public int infotype = 0;//0 noting 1 gunbuy 2 upgrade 3 error
	
	public string info_name;
	public string info_text;
	public string info_price;
	public Rect INFO_NAME_RECT;
	public Rect INFO_TEXT_RECT;
	public Rect INFO_PRICE_RECT;
	public string[] gunname;
	public string[] guninfo;
	public string[] perkname;
	public string[] perkinfo;
	public int[] perkprice;
	//游戏升级报错提示
	public string[] errorname;
	public string[] errorinfo;
	/// <summary>
	/// Seconds left before an infotype 3 message reverts to gun or perk info.
	/// </summary>
	public float errortime;
	public int playerscore;
	
	/// <summary>
	/// Four on-screen perk icons, one per perk slot; their textures come from upgrade_have or
	/// upgrade_nohave, indexed by perk id.
	/// </summary>
	public GUITexture[] upgrade_icon;
	public Texture2D[] upgrade_nohave;
	public Texture2D[] upgrade_have;
	/// <summary>
	/// Money on entering the screen; the amount spent here is added to the "totalmoneyspent" pref
	/// on leaving.
	/// </summary>
	public int lastmoney;
	public bool sound_bol = false;
	public GameObject snd_kacha;
	/// <summary>
	/// Design resolution the rects are authored in.
	/// </summary>
	public float iphone_w=480;
	public float iphone_h=320;	
	/// <summary>
	/// Multiplies x and width by Screen.width/480 and y and height by Screen.height/320; on a
	/// 960x640 screen, x 100 becomes 200. Each call scales again from the current values, so it
	/// must run only once.
	/// </summary>
	public void ZoomRect()
	{
		NEXT_YES_RECT.x = NEXT_YES_RECT.x*(Screen.width/iphone_w);
		NEXT_YES_RECT.y = NEXT_YES_RECT.y*(Screen.height/iphone_h);
		NEXT_YES_RECT.width = NEXT_YES_RECT.width*(Screen.width/iphone_w);
		NEXT_YES_RECT.height= NEXT_YES_RECT.height*(Screen.height/iphone_h);
		NEXT_NO_RECT.x = NEXT_NO_RECT.x*(Screen.width/iphone_w);
		NEXT_NO_RECT.y = NEXT_NO_RECT.y*(Screen.height/iphone_h);
		NEXT_NO_RECT.width = NEXT_NO_RECT.width*(Screen.width/iphone_w);
		NEXT_NO_RECT.height= NEXT_NO_RECT.height*(Screen.height/iphone_h);
		for(int i=0; i < GUN_SMALLRECT.Length; i++ )
		{
			GUN_SMALLRECT[i].x = GUN_SMALLRECT[i].x*(Screen.width/iphone_w);
			GUN_SMALLRECT[i].y = GUN_SMALLRECT[i].y*(Screen.height/iphone_h);
			GUN_SMALLRECT[i].width = GUN_SMALLRECT[i].width*(Screen.width/iphone_w);
			GUN_SMALLRECT[i].height= GUN_SMALLRECT[i].height*(Screen.height/iphone_h);
		}
		for(int i=0; i < GUN_E_RECT.Length; i++ )
		{
			GUN_E_RECT[i].x = GUN_E_RECT[i].x*(Screen.width/iphone_w);
			GUN_E_RECT[i].y = GUN_E_RECT[i].y*(Screen.height/iphone_h);
			GUN_E_RECT[i].width = GUN_E_RECT[i].width*(Screen.width/iphone_w);
			GUN_E_RECT[i].height= GUN_E_RECT[i].height*(Screen.height/iphone_h);
		}
		GUN_BIGRECT.x = GUN_BIGRECT.x*(Screen.width/iphone_w);
		GUN_BIGRECT.y = GUN_BIGRECT.y*(Screen.height/iphone_h);
		GUN_BIGRECT.width = GUN_BIGRECT.width*(Screen.width/iphone_w);
		GUN_BIGRECT.height= GUN_BIGRECT.height*(Screen.height/iphone_h);
		for(int i=0; i < GUN_EQUPIRECT.Length; i++ )
		{
			GUN_EQUPIRECT[i].x = GUN_EQUPIRECT[i].x*(Screen.width/iphone_w);
			GUN_EQUPIRECT[i].y = GUN_EQUPIRECT[i].y*(Screen.height/iphone_h);
			GUN_EQUPIRECT[i].width = GUN_EQUPIRECT[i].width*(Screen.width/iphone_w);
			GUN_EQUPIRECT[i].height= GUN_EQUPIRECT[i].height*(Screen.height/iphone_h);
		}
		BUYAMMO_RECT.x = BUYAMMO_RECT.x*(Screen.width/iphone_w);
		BUYAMMO_RECT.y = BUYAMMO_RECT.y*(Screen.height/iphone_h);
		BUYAMMO_RECT.width = BUYAMMO_RECT.width*(Screen.width/iphone_w);
		BUYAMMO_RECT.height= BUYAMMO_RECT.height*(Screen.height/iphone_h);
		EQUPI_RECT.x = EQUPI_RECT.x*(Screen.width/iphone_w);
		EQUPI_RECT.y = EQUPI_RECT.y*(Screen.height/iphone_h);
		EQUPI_RECT.width = EQUPI_RECT.width*(Screen.width/iphone_w);
		EQUPI_RECT.height= EQUPI_RECT.height*(Screen.height/iphone_h);
		BUY_RECT.x = BUY_RECT.x*(Screen.width/iphone_w);
		BUY_RECT.y = BUY_RECT.y*(Screen.height/iphone_h);
		BUY_RECT.width = BUY_RECT.width*(Screen.width/iphone_w);
		BUY_RECT.height= BUY_RECT.height*(Screen.height/iphone_h);
		NEXT_RECT.x = NEXT_RECT.x*(Screen.width/iphone_w);
		NEXT_RECT.y = NEXT_RECT.y*(Screen.height/iphone_h);
		NEXT_RECT.width = NEXT_RECT.width*(Screen.width/iphone_w);
		NEXT_RECT.height= NEXT_RECT.height*(Screen.height/iphone_h);
		AMMO_RECT.x = AMMO_RECT.x*(Screen.width/iphone_w);
		AMMO_RECT.y = AMMO_RECT.y*(Screen.height/iphone_h);
		AMMO_RECT.width = AMMO_RECT.width*(Screen.width/iphone_w);
		AMMO_RECT.height= AMMO_RECT.height*(Screen.height/iphone_h);
		MONEY_RECT.x = MONEY_RECT.x*(Screen.width/iphone_w);
		MONEY_RECT.y = MONEY_RECT.y*(Screen.height/iphone_h);
		MONEY_RECT.width = MONEY_RECT.width*(Screen.width/iphone_w);
		MONEY_RECT.height= MONEY_RECT.height*(Screen.height/iphone_h);
		DAY_RECT.x = DAY_RECT.x*(Screen.width/iphone_w);
		DAY_RECT.y = DAY_RECT.y*(Screen.height/iphone_h);
		DAY_RECT.width = DAY_RECT.width*(Screen.width/iphone_w);
		DAY_RECT.height= DAY_RECT.height*(Screen.height/iphone_h);
		SCORE_RECT.x = SCORE_RECT.x*(Screen.width/iphone_w);
		SCORE_RECT.y = SCORE_RECT.y*(Screen.height/iphone_h);
		SCORE_RECT.width = SCORE_RECT.width*(Screen.width/iphone_w);
		SCORE_RECT.height= SCORE_RECT.height*(Screen.height/iphone_h);
		for(int i=0; i < PERK_RECT.Length; i++ )
		{
			PERK_RECT[i].x = PERK_RECT[i].x*(Screen.width/iphone_w);
			PERK_RECT[i].y = PERK_RECT[i].y*(Screen.height/iphone_h);
			PERK_RECT[i].width = PERK_RECT[i].width*(Screen.width/iphone_w);
			PERK_RECT[i].height= PERK_RECT[i].height*(Screen.height/iphone_h);
		}
		ZOMBAY_RECT.x = ZOMBAY_RECT.x*(Screen.width/iphone_w);
		ZOMBAY_RECT.y = ZOMBAY_RECT.y*(Screen.height/iphone_h);
		ZOMBAY_RECT.width = ZOMBAY_RECT.width*(Screen.width/iphone_w);
		ZOMBAY_RECT.height= ZOMBAY_RECT.height*(Screen.height/iphone_h);
		HEIKUANG_RECT.x = HEIKUANG_RECT.x*(Screen.width/iphone_w);
		HEIKUANG_RECT.y = HEIKUANG_RECT.y*(Screen.height/iphone_h);
		HEIKUANG_RECT.width = HEIKUANG_RECT.width*(Screen.width/iphone_w);
		HEIKUANG_RECT.height= HEIKUANG_RECT.height*(Screen.height/iphone_h);
		TARGET_RECT.x = TARGET_RECT.x*(Screen.width/iphone_w);
		TARGET_RECT.y = TARGET_RECT.y*(Screen.height/iphone_h);
		TARGET_RECT.width = TARGET_RECT.width*(Screen.width/iphone_w);
		TARGET_RECT.height= TARGET_RECT.height*(Screen.height/iphone_h);
		INFO_NAME_RECT.x = INFO_NAME_RECT.x*(Screen.width/iphone_w);
		INFO_NAME_RECT.y = INFO_NAME_RECT.y*(Screen.height/iphone_h);
		INFO_NAME_RECT.width = INFO_NAME_RECT.width*(Screen.width/iphone_w);
		INFO_NAME_RECT.height= INFO_NAME_RECT.height*(Screen.height/iphone_h);
		INFO_TEXT_RECT.x = INFO_TEXT_RECT.x*(Screen.width/iphone_w);
		INFO_TEXT_RECT.y = INFO_TEXT_RECT.y*(Screen.height/iphone_h);
		INFO_TEXT_RECT.width = INFO_TEXT_RECT.width*(Screen.width/iphone_w);
		INFO_TEXT_RECT.height= INFO_TEXT_RECT.height*(Screen.height/iphone_h);
		INFO_PRICE_RECT.x = INFO_PRICE_RECT.x*(Screen.width/iphone_w);
		INFO_PRICE_RECT.y = INFO_PRICE_RECT.y*(Screen.height/iphone_h);
		INFO_PRICE_RECT.width = INFO_PRICE_RECT.width*(Screen.width/iphone_w);
		INFO_PRICE_RECT.height= INFO_PRICE_RECT.height*(Screen.height/iphone_h);
	}
	/// <summary>
	/// ZoomRect must run before HEIKUANG_RECT and TARGET_RECT are copied from GUN_SMALLRECT[1], so
	/// that the highlight starts in screen coordinates.
	/// </summary>
	public void Start () 
	{
		ZoomRect();
		int i;
		// The up1..up4 GUITextures get the same scaling; Rect is a struct, so each field is read,
		// changed on a copy and written back.
		float p = GameObject.Find ("up1").guiTexture.pixelInset.x*(Screen.width/iphone_w);
		Rect r1 = GameObject.Find ("up1").guiTexture.pixelInset;
		r1.x = p;
		GameObject.Find ("up1").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up1").guiTexture.pixelInset.y*(Screen.height/iphone_h);
		r1 = GameObject.Find ("up1").guiTexture.pixelInset;
		r1.y = p;
		GameObject.Find ("up1").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up1").guiTexture.pixelInset.width*(Screen.width/iphone_w);
		r1 = GameObject.Find ("up1").guiTexture.pixelInset;
		r1.width = p;
		GameObject.Find ("up1").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up1").guiTexture.pixelInset.height*(Screen.height/iphone_h);
		r1 = GameObject.Find ("up1").guiTexture.pixelInset;
		r1.height = p;
		GameObject.Find ("up1").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up2").guiTexture.pixelInset.x*(Screen.width/iphone_w);
		r1 = GameObject.Find ("up2").guiTexture.pixelInset;
		r1.x = p;
		GameObject.Find ("up2").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up2").guiTexture.pixelInset.y*(Screen.height/iphone_h);
		r1 = GameObject.Find ("up2").guiTexture.pixelInset;
		r1.y = p;
		GameObject.Find ("up2").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up2").guiTexture.pixelInset.width*(Screen.width/iphone_w);
		r1 = GameObject.Find ("up2").guiTexture.pixelInset;
		r1.width = p;
		GameObject.Find ("up2").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up2").guiTexture.pixelInset.height*(Screen.height/iphone_h);
		r1 = GameObject.Find ("up2").guiTexture.pixelInset;
		r1.height = p;
		GameObject.Find ("up2").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up3").guiTexture.pixelInset.x*(Screen.width/iphone_w);
		r1 = GameObject.Find ("up3").guiTexture.pixelInset;
		r1.x = p;
		GameObject.Find ("up3").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up3").guiTexture.pixelInset.y*(Screen.height/iphone_h);
		r1 = GameObject.Find ("up3").guiTexture.pixelInset;
		r1.y = p;
		GameObject.Find ("up3").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up3").guiTexture.pixelInset.width*(Screen.width/iphone_w);
		r1 = GameObject.Find ("up3").guiTexture.pixelInset;
		r1.width = p;
		GameObject.Find ("up3").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up3").guiTexture.pixelInset.height*(Screen.height/iphone_h);
		r1 = GameObject.Find ("up3").guiTexture.pixelInset;
		r1.height = p;
		GameObject.Find ("up3").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up4").guiTexture.pixelInset.x*(Screen.width/iphone_w);
		r1 = GameObject.Find ("up4").guiTexture.pixelInset;
		r1.x = p;
		GameObject.Find ("up4").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up4").guiTexture.pixelInset.y*(Screen.height/iphone_h);
		r1 = GameObject.Find ("up4").guiTexture.pixelInset;
		r1.y = p;
		GameObject.Find ("up4").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up4").guiTexture.pixelInset.width*(Screen.width/iphone_w);
		r1 = GameObject.Find ("up4").guiTexture.pixelInset;
		r1.width = p;
		GameObject.Find ("up4").guiTexture.pixelInset = r1;
		p = GameObject.Find ("up4").guiTexture.pixelInset.height*(Screen.height/iphone_h);
		r1 = GameObject.Find ("up4").guiTexture.pixelInset;
		r1.height = p;
		GameObject.Find ("up4").guiTexture.pixelInset = r1;
		if(PlayerPrefs.GetInt("enablesound")==1)
			sound_bol=true;
		// Fills the static game state before anything below reads it.
		spt_test_main.loadgame();
		// A gunslot value of 0 means an empty slot; each filled slot is mapped back into gunequip
		// and counted.
		for(i=0;i<3;i++)
			if(spt_test_main.gunslot[i]!=0)
			{
				gunequip[spt_test_main.gunslot[i]]=i;
				equiping++;
			}		
		perkselect=-1;
		haveperk=spt_test_main.haveperk;
		// Starts the panel on the selected gun's info; resetperkicon then refreshes all four perk
		// icons for the default upgradeitem ids.
		infotype=1;
		changeinfo();
		resetperkicon(1);
		resetperkicon(2);
		resetperkicon(3);
		resetperkicon(0);
		// Ammo for guns 1 and 2 is clamped to 999; perk 9 also sets gun 2 to 999 when bought.
		if(spt_test_main.gunammo[1]>999)
			spt_test_main.gunammo[1]=999;
		if(spt_test_main.gunammo[2]>999)
			spt_test_main.gunammo[2]=999;
		// Perk 37 raises gun 7's ammo cap to 75, here for an earlier purchase and in Update for a
		// new one.
		if(spt_test_main.haveperk[37])
			ammomax[7]=75;
		lastmoney=spt_test_main.playermoney;
		// The highlight starts on gun 1, matching the default gunselect.
		HEIKUANG_RECT=GUN_SMALLRECT[1];
		TARGET_RECT=GUN_SMALLRECT[1];
		playerscore=PlayerPrefs.GetInt("thisgamescore");
	}
	public void  Update () 
	{
		// Moves the highlight half the remaining distance each frame: x 100 toward 200 goes 150,
		// 175, 187.5, and so on. Only x is tested and snapped once it is within 1, so y, width and
		// height keep their last eased values.
		if(Mathf.Abs(HEIKUANG_RECT.x-TARGET_RECT.x)>=1)
		{
			HEIKUANG_RECT.x+=0.5f*(TARGET_RECT.x-HEIKUANG_RECT.x);
			HEIKUANG_RECT.y+=0.5f*(TARGET_RECT.y-HEIKUANG_RECT.y);
			HEIKUANG_RECT.width+=0.5f*(TARGET_RECT.width-HEIKUANG_RECT.width);
			HEIKUANG_RECT.height+=0.5f*(TARGET_RECT.height-HEIKUANG_RECT.height);
		}
		else HEIKUANG_RECT.x=TARGET_RECT.x;
		// When the timer runs out, the message goes back to perk info if a perk is selected,
		// otherwise to gun info.
		if(errortime>0)
		{
			errortime-=Time.deltaTime;
			if(errortime<=0)
				if(infotype==3)
				{
					if(perkselect!=-1)
						infotype=2;
					else infotype=1;
					changeinfo();
				}
		}
		buybuttondown=false;
		equipbuttondown=false;
		ammobuttondown=false;
		if(gunequip[gunselect]!=-1) isequiping=true;
		else isequiping=false;
		if (iPhoneInput.touchCount > 0)
		{
			touchPosition = iPhoneInput.GetTouch(0).position;
			touchphase = iPhoneInput.GetTouch(0).phase;
			// Compares with the previous frame's phase to detect the first frame of release.
			if(touchphase==iPhoneTouchPhase.Ended&&lasttouchphase!=iPhoneTouchPhase.Ended)firstend=true;
			else firstend=false;
			if(nextday)
			{
				if(IsInRect(touchPosition,NEXT_YES_RECT)&&touchphase==iPhoneTouchPhase.Began)
				{
					spt_test_main.savegame();
					// Adds lastmoney minus current money; entering with 500 and leaving with 200
					// adds 300.
					PlayerPrefs.SetInt("totalmoneyspent",PlayerPrefs.GetInt("totalmoneyspent")+lastmoney-spt_test_main.playermoney);
					// If gun 5 is in slot 0 and slot 1 is filled, the two swap. This runs after
					// savegame, so it changes only the in-memory slots passed to the next scene.
					if(spt_test_main.gunslot[0]==5&&spt_test_main.gunslot[1]!=0)
					{
						spt_test_main.gunslot[0]=spt_test_main.gunslot[1];
						spt_test_main.gunslot[1]=5;
					}
					spt_mainmenu.needload=1;
					Application.LoadLevel("loading");
				}
				else
				if(IsInRect(touchPosition,NEXT_NO_RECT)&&touchphase==iPhoneTouchPhase.Began)
				{
					nextday=false;
				}
			}
			else
			{
				int i;
				// Selecting gun i moves the highlight, clears the perk choice and loads that gun's
				// four perk ids.
				for(i=1;i<8;i++)
				if(IsInRect(touchPosition,GUN_SMALLRECT[i])&&touchphase==iPhoneTouchPhase.Began)
				{
					TARGET_RECT=GUN_SMALLRECT[i];
					gunselect=i;
					perkselect=-1;
					upgradeitem[0]=6*(i-1);
					upgradeitem[1]=6*(i-1)+1;
					upgradeitem[2]=6*(i-1)+2;
					upgradeitem[3]=6*(i-1)+3;
					resetperkicon(1);
					resetperkicon(2);
					resetperkicon(3);
					resetperkicon(0);
					infotype=1;
					changeinfo();
					break;
				}
				if(IsInRect(touchPosition,GUN_SMALLRECT[5])&&touchphase==iPhoneTouchPhase.Began)
				{
					gunselect=5;
					perkselect=-1;
					upgradeitem[0]=24;
					upgradeitem[1]=25;
					upgradeitem[2]=26;
					upgradeitem[3]=27;
					resetperkicon(1);
					resetperkicon(2);
					resetperkicon(3);
					resetperkicon(0);
					infotype=1;
					changeinfo();
				}
				// Perk slots respond only when the selected gun is owned.
				if(spt_test_main.gunhave[gunselect])
				{
					for(i=0;i<4;i++)
						if(IsInRect(touchPosition,PERK_RECT[i])&&touchphase==iPhoneTouchPhase.Began)
						{
							perkselect=i;
							infotype=2;
							changeinfo();
							break;
						}
				}
				// Purchases fire only on firstend. In the nested ifs each else binds to the
				// nearest unmatched if, so the first else means money is short (error 3) and the
				// second means the item is already owned (error 1).
				if(IsInRect(touchPosition,BUY_RECT))
				{
					if(touchphase!=iPhoneTouchPhase.Ended)
						buybuttondown=true;
					switch(infotype)
					{
					case 1:
						if(firstend)
						if(!spt_test_main.gunhave[gunselect])
						if(spt_test_main.playermoney>=gunprice[gunselect])
						{
							spt_test_main.playermoney-=gunprice[gunselect];
							soundplay(1);
							spt_test_main.gunhave[gunselect]=true;
							infotype=3;
							// Random.Range with ints excludes the upper bound, so this gives 4, 5
							// or 6.
							errortype=Random.Range(4,7);
							// A newly bought gun goes into the first empty slot when fewer than
							// three are equipped.
							if(equiping<3)
							{
								for(int j=0;j<3;j++)
									if(spt_test_main.gunslot[j]==0)
									{
										spt_test_main.gunslot[j]=gunselect;
										gunequip[gunselect]=j;
										equiping++;
										break;
									}
							}
							changeinfo();
						}
						else 
						{
							infotype=3;
							errortype=3;
							changeinfo();
						}
						else
						{
							infotype=3;
							errortype=1;
							changeinfo();
						}
						break;
					// Relies on perkselect being 0..3, which holds because infotype 2 is only set
					// together with a selected perk.
					case 2:
						if(firstend)
						if(!spt_test_main.haveperk[upgradeitem[perkselect]])
						if(spt_test_main.playermoney>=perkprice[upgradeitem[perkselect]])
						{
							spt_test_main.playermoney-=perkprice[upgradeitem[perkselect]];
							soundplay(1);
							spt_test_main.haveperk[upgradeitem[perkselect]]=true;
							infotype=3;
							errortype=Random.Range(4,7);
							changeinfo();
							resetperkicon(perkselect);
							// Perk 9 fills gun 2's ammo to 999, and perk 37 raises gun 7's cap at
							// once.
							if(upgradeitem[perkselect]==9)
								spt_test_main.gunammo[2]=999;
							if(upgradeitem[perkselect]==37)
								ammomax[7]=75;
						}
						else 
						{
							infotype=3;
							errortype=3;
							changeinfo();
						}
						else
						{
							infotype=3;
							errortype=1;
							changeinfo();
						}
						break;
					}
				}
				// The else chain gives error 3 for short money, error 2 when ammo is at or above
				// the cap (ammo is also set to the cap), and error 7 for an unowned gun. Buying
				// caps the total: 40 + 30 with a cap of 60 ends at 60.
				if(IsInRect(touchPosition,BUYAMMO_RECT))
				{
					if(touchphase!=iPhoneTouchPhase.Ended)
						ammobuttondown=true;					
					if(firstend)
					if(spt_test_main.gunhave[gunselect])
					if(spt_test_main.gunammo[gunselect]<ammomax[gunselect])
					if(spt_test_main.playermoney>=ammoprice[gunselect])
					{
						spt_test_main.playermoney-=ammoprice[gunselect];
						soundplay(1);
						spt_test_main.gunammo[gunselect]+=ammobox[gunselect];
						if(spt_test_main.gunammo[gunselect]>ammomax[gunselect])
							spt_test_main.gunammo[gunselect]=ammomax[gunselect];
					}
					else 
					{
						infotype=3;
						errortype=3;
						changeinfo();
					}
					else 
					{
						spt_test_main.gunammo[gunselect]=ammomax[gunselect];
						infotype=3;
						errortype=2;
						changeinfo();
					}
					else
					{
						infotype=3;
						errortype=7;
						changeinfo();
					}
				}
				// For an equipped gun, it is unequipped unless it is the last one (error 8).
				// Otherwise it goes into a free slot, or when all three are full the gun in slot 0
				// is dropped, the slots are compacted and the gun takes the freed last slot. An
				// unowned gun gives error 7.
				if(IsInRect(touchPosition,EQUPI_RECT))
				{
					if(touchphase!=iPhoneTouchPhase.Ended)
						equipbuttondown=true;
					if(firstend)
					if(spt_test_main.gunhave[gunselect])
					if(gunequip[gunselect]!=-1)
					{
						if(equiping>1)
						{
						spt_test_main.gunslot[gunequip[gunselect]]=0;
						gunequip[gunselect]=-1;
						equiping--;
						reputgun();
						}
						else 
						{
						infotype=3;
						errortype=8;
						changeinfo();
						}
					}
					else if(equiping<3)
					{
						for(int j=0;j<3;j++)
							if(spt_test_main.gunslot[j]==0)
							{
								spt_test_main.gunslot[j]=gunselect;
								gunequip[gunselect]=j;
								equiping++;
								break;
							}
					}
					else
					{
						gunequip[spt_test_main.gunslot[0]]=-1;
						spt_test_main.gunslot[0]=0;
						equiping--;
						reputgun();
						for(int j=0;j<3;j++)
							if(spt_test_main.gunslot[j]==0)
							{
								spt_test_main.gunslot[j]=gunselect;
								gunequip[gunselect]=j;
								equiping++;
								break;
							}					
					}
					else
					{
						infotype=3;
						errortype=7;
						changeinfo();						
					}
				}
				if(IsInRect(touchPosition,NEXT_RECT)&&touchphase==iPhoneTouchPhase.Began)
					nextday=true;
			}
		}
		// Also stored on frames without touches, when it simply keeps the last phase seen.
		lasttouchphase=touchphase;
	}
	/// <summary>
	/// The highlight is drawn first so the gun icons sit over it, and the overlay last so it covers
	/// the whole screen.
	/// </summary>
	public void  OnGUI () 
	{
		GUI.DrawTexture(HEIKUANG_RECT, HEIKUANG_ICON);
		int i;
		//装备框
		for(i=1;i<8;i++)
		{
			if(spt_test_main.gunhave[i])//如果拥有了
			{
				if(gunselect==i)
					GUI.DrawTexture(GUN_SMALLRECT[i],GUN_SMALLICON_SELECT[i]);
				else 
					GUI.DrawTexture(GUN_SMALLRECT[i],GUN_SMALLICON[i]);
			}
			else 
			{
				if(gunselect==i)
					GUI.DrawTexture(GUN_SMALLRECT[i],GUN_SMALLICON_NOHAVE_SELECT[i]);
				else 
					GUI.DrawTexture(GUN_SMALLRECT[i],GUN_SMALLICON_NOHAVE[i]);
			}
			if(gunequip[i]!=-1)
				GUI.DrawTexture(GUN_E_RECT[i],GUN_E_ICON);
		}
		GUI.DrawTexture(GUN_BIGRECT,GUN_BIGICON[gunselect]);
		// Shows current and maximum ammo of the selected gun, such as "40/60".
		GUI.Label(AMMO_RECT,""+spt_test_main.gunammo[gunselect]+"/"+ammomax[gunselect],style3);
		GUI.Label(SCORE_RECT,""+playerscore,style3);
		if(ammobuttondown)
			GUI.DrawTexture(BUYAMMO_RECT,BUYAMMO_PUSING_ICON[gunselect]);
		else GUI.DrawTexture(BUYAMMO_RECT,BUYAMMO_ICON[gunselect]);
		if(isequiping)
		{
			if(equipbuttondown)
				GUI.DrawTexture(EQUPI_RECT,EQUPI_ICON[1]);
			else GUI.DrawTexture(EQUPI_RECT,EQUPI_ICON[0]);
		}
		else 
		{
			if(equipbuttondown)
				GUI.DrawTexture(EQUPI_RECT,EQUPI_ICON[3]);
			else GUI.DrawTexture(EQUPI_RECT,EQUPI_ICON[2]);			
		}
		if(buybuttondown)
			GUI.DrawTexture(BUY_RECT,BUY_ICON[1]);
		else GUI.DrawTexture(BUY_RECT,BUY_ICON[0]);
		GUI.Label(INFO_NAME_RECT,info_name,style1);
		GUI.Label(INFO_TEXT_RECT,info_text,style2);
		GUI.Label(INFO_PRICE_RECT,info_price,style1);
		GUI.Label(MONEY_RECT,""+spt_test_main.playermoney,style4);
		GUI.Label(DAY_RECT,""+spt_test_main.levelnum+"/"+spt_test_main.maxlevel,style3);
		//技能
		if(perkselect!=-1) 
		if(spt_test_main.gunhave[gunselect])
		GUI.DrawTexture(PERK_RECT[perkselect],PERK_SELECT_ICON);
		if(nextday)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),NEXTDAY_ICON);
	}
	/// <summary>
	/// Touch positions count y from the bottom and GUI rects count from the top, so y is flipped;
	/// on a 320-pixel-high screen a touch at y 300 tests GUI y 20.
	/// </summary>
	public bool IsInRect(Vector2 temppos,Rect temprect)
	{
		return temprect.Contains(new Vector2(temppos.x,Screen.height-temppos.y));
	}
	
	 /// <summary>
	 /// Shifts equipped guns toward slot 0 so that empty slots come last, rewriting gunequip for
	 /// each moved gun; slots [0,3,6] become [3,6,0], with gun 3 in slot 0 and gun 6 in slot 1.
	 /// </summary>
	 public void reputgun()
	{
		if(spt_test_main.gunslot[0]==0)
		{
			spt_test_main.gunslot[0]=spt_test_main.gunslot[1];
			gunequip[spt_test_main.gunslot[1]]=0;
			spt_test_main.gunslot[1]=spt_test_main.gunslot[2];
			gunequip[spt_test_main.gunslot[2]]=1;
			spt_test_main.gunslot[2]=0;
		}
		if(spt_test_main.gunslot[1]==0)
		{
			spt_test_main.gunslot[1]=spt_test_main.gunslot[2];
			gunequip[spt_test_main.gunslot[2]]=1;
			spt_test_main.gunslot[2]=0;
		}
	}
	 
	 /// <summary>
	 /// Fills the three info strings for the current infotype; case 3 also starts the one-second
	 /// timer that Update uses to switch back.
	 /// </summary>
	 public void changeinfo()
	{
		switch(infotype)
		{
		case 1:
			info_name=gunname[gunselect];
			info_text=guninfo[gunselect];
			if(spt_test_main.gunhave[gunselect])
				info_price="Already bought.";
			else info_price="Price:"+gunprice[gunselect];
			break;
		case 2:
			if(perkselect!=-1)
			{
			info_name=perkname[upgradeitem[perkselect]];
			info_text=perkinfo[upgradeitem[perkselect]];
			if(spt_test_main.haveperk[upgradeitem[perkselect]])
				info_price="Already bought.";
			else info_price="Price:"+perkprice[upgradeitem[perkselect]];
			}
			break;
		case 3:
			errortime=1.0f;
			info_name=errorname[errortype];
			info_text=errorinfo[errortype];
			info_price=" ";
			break;
		}
	}
	 
	 /// <summary>
	 /// Sets the icon's alpha to 0, then chooses the owned or unowned texture by whether the perk
	 /// id in that slot has been bought.
	 /// </summary>
	 public void resetperkicon(int perknum)
	{
		Color tempcolor=upgrade_icon[perknum].color;
		float ico_a=0;
		tempcolor.a=ico_a;
		upgrade_icon[perknum].color=tempcolor;
		if(spt_test_main.haveperk[upgradeitem[perknum]])
			upgrade_icon[perknum].texture=upgrade_have[upgradeitem[perknum]];
		else upgrade_icon[perknum].texture=upgrade_nohave[upgradeitem[perknum]];
	}
	 /// <summary>
	 /// Only sound type 1 is handled, and only when sound is enabled; Stop before Play restarts the
	 /// clip if it is already playing.
	 /// </summary>
	 public void soundplay(int soundtype)
	{
		if(sound_bol==true)
		{
			if(soundtype==1) {
				snd_kacha.audio.Stop();
				snd_kacha.audio.Play();
			}
		}
	}
}
