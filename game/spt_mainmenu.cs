/*
 * Runs the title screen's menu as a state machine keyed on menuphase. Start rescales the title
 * button textures from a 480x320 layout to the real screen, seeds first-run settings and waits in
 * phase 1; the first touch moves to the main menu through gotoMenu. Update then reads only the
 * first touch each frame and, per phase, hit-tests the scaled rects with IsInRect, switches the
 * spt_buts groups, changes phase through changephase, writes PlayerPrefs or loads the loading
 * scene. Each new touch also spawns an effect, plays a sound when sound is on, and shakes the
 * background unless a level load has begun. OnGUI draws its own clickable buttons only when
 * spt_interface.testonmac is set.
 */
using UnityEngine;

[System.Serializable]
public class spt_mainmenu : MonoBehaviour
{
	/// <summary>
	/// Difficulty sub-screen flag used only by the OnGUI test buttons; the touch path uses
	/// menuphase 3 instead.
	/// </summary>
	public bool seldif = false;
	public int menuphase = 0;//1=开始阶段,2=主菜单,3=选择难度,4=选项,5=数据统计,6=制作人员
	public Rect tapcontinue_rect;
	public spt_tapcontinue tapwenzi;
	public bool sound_bol = false;
	public GameObject pucha_snd;
	public GameObject peng_snd;
	/// <summary>
	/// Button groups shown and hidden per phase: 1 main menu, 2 difficulty, 3 options, 4 stats, 5
	/// credits, going by which phase each is shown for.
	/// </summary>
	public spt_buts buts1_spt, buts2_spt, buts3_spt, buts4_spt, buts5_spt;
	public spt_titlesp titlesp;//用来获得保留时间的
	/// <summary>
	/// Hit areas in 480x320 layout units with a top-left origin; IsInRect scales them to the screen
	/// before testing.
	/// </summary>
	public Rect NEWGAME_RECT, RESUME_RECT, OPTION_RECT, STAT_RECT, NORMAL_RECT, HARD_RECT, RETURN_RECT;
	public Rect SOUND_TOG_RECT, MUSIC_TOG_RECT, INTRO_TOG_RECT, CONTROL_TOG_RECT, CREDITS_RECT, OPTIONRETURN_RECT;
	public Rect STATRETURN_RECT, STATRESET_RECT;
	/// <summary>
	/// Static, so it keeps its value across Application.LoadLevel. Start sets it to 1, resume sets
	/// 3, the touch new-game path sets 4 and the OnGUI new-game buttons set 1.
	/// </summary>
	[System.NonSerialized]
	public static int needload = 2;
	public bool dontshock = false;
	/// <summary>
	/// Reset calls ReStart on indices 0 to 6 of wpfit and 0 to 1 of record, so these arrays need at
	/// least 7 and 2 filled elements.
	/// </summary>
	public spt_wpfit[] wpfit;
	public spt_totalkill totalkill;
	public spt_killrate killrate;
	public spt_moneyearn moneyearn;
	public spt_moneyspent moneyspent;
	public spt_record[] record;
	
	/// <summary>
	/// Reference resolution that every rect and texture inset is authored for; the scale factor is
	/// Screen size divided by these.
	/// </summary>
	public float iphone_w=480;
	public float iphone_h=320;
	/// <summary>
	/// Scratch rect overwritten by each IsInRect call, so after a call it holds the last scaled
	/// area tested.
	/// </summary>
	public Rect rect;

	/// <summary>
	/// Order here matters: the textures must be rescaled before the first frame draws, and the
	/// first-run defaults must be written before sound_bol is read from them.
	/// </summary>
	public virtual void  Start ()
    {
		Rect inset;

		// Per texture, x and y are shifted first, using the unscaled width and height, and only
		// then are width and height scaled. The shift is half the size gained, so the texture
		// grows around the same centre. Example on a 960-wide screen (ratio 2): width 100 at x -50
		// becomes x = -50 - 100*(2-1)/2 = -100, width 200, still centred on 0. Swapping the order
		// would use the already doubled width and shift twice as far.
		inset = GameObject.Find("title-newgame").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-newgame").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-newgame").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-newgame").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-newgame").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-newgame").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-newgame").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-newgame").guiTexture.pixelInset = inset;//原逻辑按高度放大
		
		// Same four-step recentre-then-scale as above, repeated for each of the twelve title
		// textures.
		inset = GameObject.Find("title_option").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title_option").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title_option").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title_option").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title_option").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title_option").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title_option").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title_option").guiTexture.pixelInset = inset;//原逻辑按高度放大
		
		inset = GameObject.Find("title-resumegame").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-resumegame").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-resumegame").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-resumegame").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-resumegame").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-resumegame").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-resumegame").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-resumegame").guiTexture.pixelInset = inset;//原逻辑按高度放大
		
		inset = GameObject.Find("title-stat").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-stat").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-stat").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-stat").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-stat").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-stat").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-stat").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-stat").guiTexture.pixelInset = inset;//原逻辑按高度放大

		inset = GameObject.Find("title-hard").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-hard").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-hard").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-hard").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-hard").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-hard").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-hard").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-hard").guiTexture.pixelInset = inset;//原逻辑按高度放大

		inset = GameObject.Find("title-normal").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-normal").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-normal").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-normal").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-normal").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-normal").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-normal").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-normal").guiTexture.pixelInset = inset;//原逻辑按高度放大
		
		inset = GameObject.Find("title-return").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-return").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-return").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-return").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-return").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-return").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-return").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-return").guiTexture.pixelInset = inset;//原逻辑按高度放大
		
		inset = GameObject.Find("title-option credits").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-option credits").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-option credits").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-option credits").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-option credits").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-option credits").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-option credits").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-option credits").guiTexture.pixelInset = inset;//原逻辑按高度放大
		
		inset = GameObject.Find("title-option return").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-option return").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-option return").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-option return").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-option return").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-option return").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-option return").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-option return").guiTexture.pixelInset = inset;//原逻辑按高度放大
		
		inset = GameObject.Find("title-stat reset").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-stat reset").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-stat reset").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-stat reset").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-stat reset").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-stat reset").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-stat reset").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-stat reset").guiTexture.pixelInset = inset;//原逻辑按高度放大

		inset = GameObject.Find("title-stat return").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-stat return").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-stat return").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-stat return").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-stat return").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-stat return").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-stat return").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-stat return").guiTexture.pixelInset = inset;//原逻辑按高度放大
		
		inset = GameObject.Find("title-cr return").guiTexture.pixelInset; inset.x = inset.x - inset.width * (Screen.width / iphone_w - 1)/2; GameObject.Find("title-cr return").guiTexture.pixelInset = inset;//原逻辑的横向偏移
		inset = GameObject.Find("title-cr return").guiTexture.pixelInset; inset.y = inset.y - inset.height * (Screen.height / iphone_h - 1)/2; GameObject.Find("title-cr return").guiTexture.pixelInset = inset;//原逻辑的纵向偏移
		inset = GameObject.Find("title-cr return").guiTexture.pixelInset; inset.width = inset.width * (Screen.width / iphone_w); GameObject.Find("title-cr return").guiTexture.pixelInset = inset;//原逻辑按宽度放大
		inset = GameObject.Find("title-cr return").guiTexture.pixelInset; inset.height = inset.height * (Screen.height / iphone_h); GameObject.Find("title-cr return").guiTexture.pixelInset = inset;//原逻辑按高度放大

        // Allows only the two landscape orientations, matching the 480x320 landscape layout.
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        iPhoneKeyboard.autorotateToLandscapeRight = true;
        iPhoneKeyboard.autorotateToLandscapeLeft = true;

		// Marks the menu as the current load context for later scenes; other values are set only
		// when a game is started or resumed.
		needload = 1;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so this block runs only on a first
		// launch and turns sound, music and intro on; swapcontrol is not seeded and reads as 0.
		if (PlayerPrefs.GetInt ("firsttimegame") == 0) {
			
			PlayerPrefs.SetInt("firsttimegame",1);
			PlayerPrefs.SetInt("enablesound",1);
			PlayerPrefs.SetInt("enablemusic",1);
			PlayerPrefs.SetInt("enableintro",1);
		}

		// Phase 1 waits for any tap before showing the main menu.
		menuphase = 1;

		// In test mode the tap screen is skipped. At that moment sound_bol still holds its
		// serialized value, since the saved sound setting is read only on the next line.
		if(spt_interface.testonmac)
			gotoMenu(new Vector2(1,1));
        if (PlayerPrefs.GetInt("enablesound") == 1)
            sound_bol = true;
	}
	/// <summary>
	/// Enters the main menu from the tap screen. changephase(2) from phase 1 also calls
	/// tapwenzi.gunnima, the blood effect is placed at the touch, group 1 is brought in,
	/// titlesp.baoliutime is zeroed and the object named "ver" is deactivated. GameObject.Find
	/// returns null for an inactive object, so a second call would fail on that line.
	/// </summary>
	public virtual void  gotoMenu ( Vector2 touchPosition  ){
		changephase (2);

		creatsp (1, touchPosition);
		soundplay (1);

		buts1_spt.comehere ();
		buts1_spt.unfuckall ();
		titlesp.baoliutime = 0;

		GameObject.Find ("ver").active = false;
	}
	public virtual void  Update (){
		// Escape, the Android back key, quits only from the main menu; other phases ignore it.
		if (menuphase == 2 && Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		
		// Only touch 0 is read, so extra fingers are ignored.
		if (iPhoneInput.touchCount > 0) {
		
			Vector2 touchPosition = iPhoneInput.GetTouch (0).position;
			iPhoneTouchPhase phase = iPhoneInput.GetTouch (0).phase;
			
			// The phases form an else-if chain, so a touch that moves from phase 1 to 2 here is
			// not also handled as a main-menu press in the same frame.
			if (menuphase == 1) {
				if (phase == iPhoneTouchPhase.Began)
					gotoMenu (touchPosition);
			}
			else if (menuphase == 2) {								
				// Only the Began phase of a touch counts, and the else-if chain lets one touch
				// trigger at most one main-menu button.
				if(phase==iPhoneTouchPhase.Began)
				if (IsInRect (touchPosition, NEWGAME_RECT)) {
					creatsp (1, touchPosition);
					soundplay (1);
					
					buts1_spt.tofuck (0);
					buts1_spt.fuckoff ();
					
					buts2_spt.comehere ();
					buts2_spt.unfuckall ();
					
					changephase (3);

				} else if (IsInRect (touchPosition, RESUME_RECT) && PlayerPrefs.GetInt ("datacanload") != 0) {

					creatsp (1, touchPosition);
					soundplay (1);
					
					buts1_spt.tofuck(1);
					
					// Game state is loaded before the scene switch, and needload 3 marks the load
					// as a resume.
					spt_test_main.newgame = false;
					spt_test_main.loadgame ();
					needload=3;
					
					Application.LoadLevel ("loading");
					
					// Set before the shake check at the end of Update, so the touch that starts a
					// scene load does not shake the background.
					dontshock = true;
				} else if (IsInRect (touchPosition, OPTION_RECT)) {

					creatsp (1, touchPosition);
					soundplay (1);
					
					buts1_spt.tofuck (2);
					buts1_spt.fuckoff ();
					buts3_spt.comehere ();
					buts3_spt.unfuckall ();
					// Options also calls knowzhuangtaiall on group 3, which the stats and credits
					// groups don't get.
					buts3_spt.knowzhuangtaiall ();
					
					changephase (4);
				} 
				else if (IsInRect (touchPosition, STAT_RECT)) {

					creatsp (1, touchPosition);
					soundplay (1);
					
					buts1_spt.tofuck (3);
					buts1_spt.fuckoff ();
					buts4_spt.comehere ();
					buts4_spt.unfuckall ();
					
					changephase (5);
				}	
			} 
			else if (menuphase == 3) {
				// NORMAL and HARD differ only in hardmode and the button index passed to tofuck;
				// both start at level 1 as a new game with needload 4.
				if(phase==iPhoneTouchPhase.Began)
				if (IsInRect (touchPosition, NORMAL_RECT)) {

					creatsp (1, touchPosition);
					soundplay (1);
					
					buts2_spt.tofuck (0);
					
					
					spt_test_main.hardmode=false;
					spt_test_main.newgame=true;
					spt_test_main.levelnum=1;
					
					needload=4;
					spt_picmanager.quedingpic(0,4,1);//!!!见这里，弄了半天原来是主角写死绑定的是1号主角
					
					Application.LoadLevel ("loading");
					
					dontshock = true;
				} else if (IsInRect (touchPosition, HARD_RECT)) {

					creatsp (1, touchPosition);
					soundplay (1);
					
					buts2_spt.tofuck (1);
					
					
					spt_test_main.hardmode=true;
					spt_test_main.newgame=true;
					spt_test_main.levelnum=1;
					
					needload=4;
					spt_picmanager.quedingpic(0,4,1);//!!!见这里，弄了半天原来是主角写死绑定的是1号主角
					
					Application.LoadLevel ("loading");
					
					dontshock = true;
					
				} else if (IsInRect (touchPosition, RETURN_RECT)) {

					creatsp (1, touchPosition);
					soundplay (1);
					
					buts2_spt.tofuck (2);
					buts2_spt.fuckoff ();
					
					buts1_spt.comehere ();
					changephase (2);
					buts1_spt.unfuckall ();
				}				
			} else if (menuphase == 4) {
				// These are separate ifs rather than else-if, so a touch inside two overlapping
				// rects would run both handlers in one frame.
				if(phase==iPhoneTouchPhase.Began){				
				if (IsInRect (touchPosition, CREDITS_RECT)) {

					creatsp (1, touchPosition);
					soundplay (1);
					
					buts3_spt.tofuck (0);
					buts3_spt.fuckoff ();
					
					buts5_spt.comehere ();
					buts5_spt.unfuckall ();
					
					changephase (6);
				}
				if (IsInRect (touchPosition, OPTIONRETURN_RECT)) {

					creatsp (1, touchPosition);
					soundplay (1);
					
					buts3_spt.tofuck (1);
					buts3_spt.fuckoff ();
					
					buts1_spt.comehere ();
					changephase (2);
					buts1_spt.unfuckall ();
				}			
				if (IsInRect (touchPosition, SOUND_TOG_RECT)) {

					creatsp (1, touchPosition);
					
					// sound_bol is flipped before soundplay below, so the click is heard when
					// sound is turned on and silent when it is turned off.
					if (sound_bol) {
						sound_bol = false;
						PlayerPrefs.SetInt ("enablesound", 0);
					} else {
						sound_bol = true;
						PlayerPrefs.SetInt ("enablesound", 1);
					}
					
					buts3_spt.toknow (0);			
					soundplay (1);
				}
				if (IsInRect (touchPosition, MUSIC_TOG_RECT)) {
					creatsp (1, touchPosition);
					// Any stored value other than 1 counts as off and becomes 1, so the pref
					// always ends as 0 or 1 after a tap.
					if (PlayerPrefs.GetInt ("enablemusic") == 1)
						PlayerPrefs.SetInt ("enablemusic", 0);
					else
						PlayerPrefs.SetInt ("enablemusic", 1);
					// toknow takes the toggle's index: 0 sound, 1 music, 2 intro, 3 control.
					buts3_spt.toknow (1);

					soundplay (1);
				} 
				if (IsInRect (touchPosition, INTRO_TOG_RECT)) {

					creatsp (1, touchPosition);
					if (PlayerPrefs.GetInt ("enableintro") == 1)
						PlayerPrefs.SetInt ("enableintro", 0);
					else
						PlayerPrefs.SetInt ("enableintro", 1);
					buts3_spt.toknow (2);

					soundplay (1);
				}
				if (IsInRect (touchPosition, CONTROL_TOG_RECT)) {

					creatsp (1, touchPosition);
					// Not seeded on first run, so the first tap sets it from 0 to 1.
					if (PlayerPrefs.GetInt ("swapcontrol") == 1)
						PlayerPrefs.SetInt ("swapcontrol", 0);
					else
						PlayerPrefs.SetInt ("swapcontrol", 1);
					
					buts3_spt.toknow (3);

					soundplay (1);
				}
				}			
			} else if (menuphase == 5) {
				if(phase==iPhoneTouchPhase.Began){
				if (IsInRect (touchPosition, STATRETURN_RECT)) {

					creatsp (1, touchPosition);
					soundplay (1);
					
					buts4_spt.tofuck (0);
					buts4_spt.fuckoff ();
					
					buts1_spt.comehere ();
					buts1_spt.unfuckall ();
					changephase (2);
				} 
				
				// Reset clears the stored totals and then calls ReStart on each stat display, then
				// leaves to the main menu the same way the return button does.
				if (IsInRect (touchPosition, STATRESET_RECT)) {
					//清空保存的数据
					
					for (int i=1; i<=7; i++) {
						PlayerPrefs.SetInt ("gunexp" + i, 0);
					}
					
					PlayerPrefs.SetInt ("totalkill", 0);
					PlayerPrefs.SetInt ("totalheadshot", 0);
					PlayerPrefs.SetInt ("totalmoneyearned", 0);
					PlayerPrefs.SetInt ("totalmoneyspent", 0);
					PlayerPrefs.SetInt ("normalrecord", 0);
					PlayerPrefs.SetInt ("hardrecord", 0);
					
					//重置当前获得的数据
					wpfit[0].ReStart();
					wpfit[1].ReStart();
					wpfit[2].ReStart();
					wpfit[3].ReStart();
					wpfit[4].ReStart();
					wpfit[5].ReStart();
					wpfit[6].ReStart();
					
					totalkill.ReStart();
					killrate.ReStart();
					moneyearn.ReStart();
					moneyspent.ReStart();
					record[0].ReStart();
					record[1].ReStart();

					
					creatsp (1, touchPosition);
					soundplay (1);
					
					
					
					buts4_spt.tofuck (0);
					buts4_spt.fuckoff ();
							
					buts1_spt.comehere ();
					buts1_spt.unfuckall ();
					changephase (2);
				}
				}			
			} else if (menuphase == 6) {
				// The credits screen returns through the STATRETURN_RECT area, and this test is
				// not gated on the Began phase, so a touch held or moved into the area also
				// triggers it.
				if (IsInRect (touchPosition, STATRETURN_RECT)) {	

					creatsp (1, touchPosition);
					soundplay (1);
						
					buts5_spt.tofuck (0);
					buts5_spt.fuckoff ();
							
					buts1_spt.comehere ();
					buts1_spt.unfuckall ();
					changephase (2);
				} 
			}
			
			
			// Runs after the phase handling for every new touch, whether or not a button was hit,
			// adding the push effect and second sound on top of any button's blood effect and
			// click.
			if (phase == iPhoneTouchPhase.Began) {
				creatsp (2, touchPosition);
				soundplay (2);
				
				// screenshake is a static on spt_titlebg set to 0.5f; dontshock, once set by a
				// level-starting touch, stays true for this component.
				if (!dontshock)
					spt_titlebg.screenshake = 0.5f;
			}
		}
	}


	/// <summary>
	/// Immediate-mode buttons drawn only in test mode and only after the tap screen. They act
	/// instead of touch and load some screens as separate scenes.
	/// </summary>
	public virtual void  OnGUI (){
		
		if (menuphase != 1) {

			if (spt_interface.testonmac) {

				if (seldif) {
					// Each button rect is built from the named texture's transform position, a 0-1
					// screen fraction, times the screen size, minus half its inset size so the
					// button is centred. Y is flipped with Screen.height because GUI coordinates
					// grow downward.
					if (GUI.Button (new Rect (GameObject.Find ("title-normal").transform.position.x * Screen.width - GameObject.Find ("title-normal").guiTexture.pixelInset.width/2, Screen.height - GameObject.Find ("title-normal").transform.position.y * Screen.height - GameObject.Find ("title-normal").guiTexture.pixelInset.height/2, GameObject.Find ("title-normal").guiTexture.pixelInset.width, GameObject.Find ("title-normal").guiTexture.pixelInset.height), "NORMAL")) {
						spt_test_main.hardmode = false;
						spt_test_main.newgame = true;
						spt_test_main.levelnum = 1;
						// This path sets needload to 1, while the touch path sets 4 and also calls
						// spt_picmanager.quedingpic.
						needload = 1;
						Application.LoadLevel ("loading");
					}
				
					if (GUI.Button (new Rect (GameObject.Find ("title-hard").transform.position.x * Screen.width - GameObject.Find ("title-hard").guiTexture.pixelInset.width/2, Screen.height - GameObject.Find ("title-hard").transform.position.y * Screen.height - GameObject.Find ("title-hard").guiTexture.pixelInset.height/2, GameObject.Find ("title-hard").guiTexture.pixelInset.width, GameObject.Find ("title-hard").guiTexture.pixelInset.height), "HARD")) {
						spt_test_main.hardmode = true;
						spt_test_main.newgame = true;
						spt_test_main.levelnum = 1;
						needload = 1;
						Application.LoadLevel ("loading");
					}
				
				
				
					if (GUI.Button (new Rect (GameObject.Find ("title-return").transform.position.x * Screen.width - GameObject.Find ("title-return").guiTexture.pixelInset.width/2, Screen.height - GameObject.Find ("title-return").transform.position.y * Screen.height - GameObject.Find ("title-return").guiTexture.pixelInset.height/2, GameObject.Find ("title-return").guiTexture.pixelInset.width, GameObject.Find ("title-return").guiTexture.pixelInset.height), "RETURN"))
						seldif = false;
				
				} else {
					//下面是UI。点击每个按钮都会有响应的响应动作

					if (GUI.Button (new Rect (NEWGAME_RECT.x * (Screen.width / iphone_w), NEWGAME_RECT.y * (Screen.height / iphone_h), NEWGAME_RECT.width * (Screen.width / iphone_w), NEWGAME_RECT.height * (Screen.height / iphone_h)), "NEW GAME")) {
						seldif = true;
					
						soundplay (1);
					
						buts1_spt.tofuck (0);
						buts1_spt.fuckoff ();
					
						buts2_spt.comehere ();
						buts2_spt.unfuckall ();
					
						changephase (3);

					}

					//RESUME GAME
					if (GUI.Button (new Rect (RESUME_RECT.x * (Screen.width / iphone_w), RESUME_RECT.y * (Screen.height / iphone_h), RESUME_RECT.width * (Screen.width / iphone_w), RESUME_RECT.height * (Screen.height / iphone_h)), "RESUME") && PlayerPrefs.GetInt ("datacanload") != 0) {

						spt_test_main.newgame = false;
						spt_test_main.loadgame ();
						needload = 3;
					
						Application.LoadLevel ("loading");
					}
				
					//PLAYER STAT
					if (GUI.Button (new Rect (STAT_RECT.x * (Screen.width / iphone_w), STAT_RECT.y * (Screen.height / iphone_h), STAT_RECT.width * (Screen.width / iphone_w), STAT_RECT.height * (Screen.height / iphone_h)), "PLAYER STAT"))
						Application.LoadLevel ("playerstat");

					//OPTIONS
					if (GUI.Button (new Rect (OPTION_RECT.x * (Screen.width / iphone_w), OPTION_RECT.y * (Screen.height / iphone_h), OPTION_RECT.width * (Screen.width / iphone_w), OPTION_RECT.height * (Screen.height / iphone_h)), "OPTIONS"))
						Application.LoadLevel ("option");

						
				}
			}
		}
	}


	/// <summary>
	/// Scales the layout rect to the screen and flips the touch y, since touch positions start at
	/// the bottom-left and the rects at the top-left. Example on 960x640: NEWGAME_RECT
	/// (100,50,80,20) becomes (200,100,160,40), and a touch at (250,520) becomes (250,120), which
	/// lies inside.
	/// </summary>
	public virtual bool  IsInRect ( Vector2 temppos , Rect temprect  ){
		
		rect.x = temprect.x * (Screen.width / iphone_w);
		rect.y = temprect.y * (Screen.height / iphone_h);
		rect.width = temprect.width * (Screen.width / iphone_w);
		rect.height = temprect.height * (Screen.height / iphone_h);
		// Rect.Contains includes the left and top edges and excludes the right and bottom ones.
		return rect.Contains (new Vector2 (temppos.x, Screen.height - temppos.y));
	}
	/// <summary>
	/// Also triggers tapwenzi.gunnima, but only on the move from the tap screen (1) to the main
	/// menu (2). The new phase is logged each time.
	/// </summary>
	public virtual void  changephase ( int needchange  ){

		
		if(menuphase == 1 && needchange == 2)
			tapwenzi.gunnima();
		menuphase = needchange;
		print("needchange = " +needchange);
		
	}
	
	/// <summary>
	/// Type 1 spawns the titleblood prefab and type 2 the titlepush prefab at the touch point; any
	/// other type does nothing. The prefab is loaded from Resources on every call.
	/// </summary>
	public virtual void  creatsp ( int sptype , Vector2 sppos  ){
		
		GameObject obj;
		Vector3 pos;
		if (sptype == 1) {
			obj=null;
			obj = (GameObject)Resources.Load ("Prefabs/titleblood", typeof(GameObject));
			obj = (GameObject)Object.Instantiate (obj);
			// Converts pixels to 0-1 screen fractions and keeps the prefab's z; a touch at
			// (480,160) on a 960x640 screen gives (0.5,0.25).
			pos = obj.transform.position; pos.x = sppos.x / Screen.width; obj.transform.position = pos;
			pos = obj.transform.position; pos.y = sppos.y / Screen.height; obj.transform.position = pos;
		}
		if (sptype == 2) {
			obj=null;
			obj = (GameObject)Resources.Load ("Prefabs/titlepush", typeof(GameObject));
			obj = (GameObject)Object.Instantiate (obj);
			pos = obj.transform.position; pos.x = sppos.x / Screen.width; obj.transform.position = pos;
			pos = obj.transform.position; pos.y = sppos.y / Screen.height; obj.transform.position = pos;
		}
	}
	/// <summary>
	/// Plays click sound 1 or hit sound 2 only while sound_bol is true. Stopping before playing
	/// restarts a clip that is still running instead of leaving it.
	/// </summary>
	public virtual void  soundplay ( int soundtype  ){
	if (sound_bol) {
		if (soundtype == 1) {
			pucha_snd.audio.Stop ();
			pucha_snd.audio.Play ();
		}
		
		if (soundtype == 2) {
			peng_snd.audio.Stop ();
			peng_snd.audio.Play ();
		}
	}
}
}
