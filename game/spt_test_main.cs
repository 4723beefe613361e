/*
 * Runs one level of a side-view zombie defence game and holds the run-wide state that other
 * scripts read through static fields. Start loads settings and progress from PlayerPrefs, spawns
 * the player, gun, interface, camera and level-data prefabs, and prebuilds pools of effect and
 * shell objects. Update then spawns zombies from the back and front at per-wave rates, advances
 * waves through loadwave, moves zombies queued by pushzb into the house through zbrepos, and on a
 * clear or a death slows time, saves and loads the "loading" scene. Other scripts call the static
 * helpers callsp, callshell and soundplay to reuse the pooled objects and found sound objects.
 * startnewgame or loadgame must fill the gun arrays and zombie tables before Start reaches
 * gunhave[7] and before any zombie reads its stats.
 */
using UnityEngine;

[System.Serializable]
public class spt_test_main : MonoBehaviour{

	/// <summary>
	/// Update passes the combined warning value to this component every frame through changeto.
	/// </summary>
	public spt_eye					eye_spt;
	public Rect 					FPS_RECT;
	public Rect 					OBJ_RECT;
	public GUIStyle 				curStyle;
	public int 						objcount;
	public GameObject				mainplayer;
	public GameObject				playershootpanel;
	public GameObject				leftblood;
	public GameObject				rightblood;
	/// <summary>
	/// Statics keep their values across scene loads, so this stays true only until startnewgame
	/// clears it; later loads of the level scene skip the fresh start.
	/// </summary>
	public static bool				newgame = true;
	/// <summary>
	/// After a clear, Update moves on to the next level only while levelnum is below this; clearing
	/// level 25 ends the game.
	/// </summary>
	public static int				maxlevel = 25;
	public Transform				playerarmpoint;

	public static int				playermoney;
	public static bool				youdied;
	public static float				thislevelkill;
	public static float				thislevelheadshot;
	/// <summary>
	/// Money held when the level began; addexp subtracts it from playermoney to get the money
	/// earned this level.
	/// </summary>
	public static int				thislevelbeginmoney;

	public GameObject				playergun;
	public spt_gun					playergun_spt;
	public GameObject				playergunbody;
	/// <summary>
	/// Three equipped slots, each holding a gun type; a 0 means an empty slot, and updateguninfo
	/// leaves such a slot's text unchanged.
	/// </summary>
	public static int[]				gunslot;
	/// <summary>
	/// The gun arrays below are indexed by gun type 1 to 7; every loop over them starts at 1, so
	/// index 0 is never read or written by those loops.
	/// </summary>
	public static bool[]			gunhave;
	public static bool[]			haveperk;
	public static int[]				gunammo;
	public static int[]				guncurclip;
	/// <summary>
	/// Saved experience per gun type, read in Start and turned into a 0 to 4 level in gunexplevel.
	/// </summary>
	public static int[]				gunexpcur;
	public static int[]				gunexplevel;
	/// <summary>
	/// Text objects per slot; updateguninfo writes into the entry picked by its gunpos argument.
	/// </summary>
	public GUIText[]				guninfo;
	public Transform				firepoint;

	public spt_interface			interyourface_spt;
	public GameObject				interyourface;
	public spt_test_camera			camera_spt;
	public GameObject				maincamera;
	public GameObject				followbg;
	public GameObject				backdoor;
	public GameObject				frontdoor;
	public GameObject				backboder;
	public GameObject				frontboder;
	public GameObject				backzbpos;
	public GameObject				frontzbpos;
	/// <summary>
	/// Only entries 1 to 3 are filled in Start, matching the Random.Range(1,4) pick in zbrepos.
	/// </summary>
	public GameObject[]				inhousezbpos = new GameObject[4];
	public GameObject				backenter;
	public GameObject				frontenter;
	public GameObject				housefloor;
	public GameObject				shelfleft;
	public GameObject				shelfright;
	public GameObject				shelfground;
	public GameObject				part_indoor;
	public GameObject				part_outdoor;

	/// <summary>
	/// Queue of zombies that got into the house; pushzb appends at the tail and zbrepos takes from
	/// the head, so the earliest arrival is placed first.
	/// </summary>
	public static UnityScript.Lang.Array zbinhouse = new UnityScript.Lang.Array();
	/// <summary>
	/// Both doors start at 100 in Start; damagedoor lowers them, and addscore counts each as hp/200
	/// of bonus.
	/// </summary>
	public static float				frontdoorhp;
	public static float				backdoorhp;
	public static float				playerhpmax;
	public static float				playerhp;
	public static int				enemynum;
	/// <summary>
	/// Kills still needed to finish the level: loadwave adds each wave's counts and createpet adds
	/// one per dog. Update treats 0 as "advance the wave" and -1 as "victory in progress".
	/// </summary>
	public static int				needkill;
	public GameObject				newzombie;
	public static bool				needloadgame;
	/// <summary>
	/// End-of-level countdown: -1 when idle, 1.4 after a clear and 1 after a death. It counts down
	/// with Time.deltaTime, which timeScale 0.2 scales, so 1.4 lasts about 7 real seconds.
	/// </summary>
	public float					slowtime;
	/// <summary>
	/// Picks the prefab Prefabs/levels/levelN, is stored by savegame and also scales the score in
	/// addscore.
	/// </summary>
	public static int				levelnum;
	public spt_door					backdoor_spt;
	public spt_door					frontdoor_spt;
	public GameObject				thisleveldata;
	public spt_leveldata			leveldata_spt;
	/// <summary>
	/// Zombies still to spawn from the back side; loadwave adds each new wave's count to it, so any
	/// left over from the previous wave carry on.
	/// </summary>
	public int						backenemynum;
	public int						frontenemynum;
	public int[]					backenemyarray;
	public int[]					frontenemyarray;
	public float					backenemyrate;
	public float					frontenemyrate;
	/// <summary>
	/// Countdown to the next back spawn; Update resets it to backenemyrate each time a zombie is
	/// made.
	/// </summary>
	public float					backenemytime;
	public float					frontenemytime;
	/// <summary>
	/// Source code of the current wave: 1 spawns from the back only, 2 from the front only, any
	/// other value from both. Values 4 to 20 also show an intro, and 21 or more start a scripted
	/// event.
	/// </summary>
	public int						wavetype;
	public int						totalwave;
	public int						curwave;
	/// <summary>
	/// Seconds before Update moves on to the next wave even if zombies remain; set to 999 once
	/// victory begins.
	/// </summary>
	public float					wavetime;
	public spt_enemyfrom			eastenemytip;
	public spt_enemyfrom			westenemytip;
	/// <summary>
	/// Each global multiplier is 1 plus the level's offset, with extra hard-mode factors applied in
	/// Start.
	/// </summary>
	public static float				globalspeedmulti;
	public static float				globalmoneymulti;
	public static float				globalhpmulti;
	public static float				globalattackmulti;
	public static bool				hardmode;
	/// <summary>
	/// Other scripts can raise this during a frame; Update adds the in-house count, sends the value
	/// to eye_spt and then resets it and mustred to their defaults, so each frame starts over.
	/// </summary>
	public static float				warninglevel;
	public static bool				mustred;

	public float					zombietime;
	/// <summary>
	/// Set in Start to 2 - 0.1 * levelnum, floored at 0.3.
	/// </summary>
	public float					zombierate;
	/// <summary>
	/// Countdown between zbrepos calls while zbattack is on; it is reset to zombierate2, the
	/// level's indoorrate.
	/// </summary>
	public float					zombietime2;
	public float					zombierate2;
	public spt_zombie				zombie_spt;
	/// <summary>
	/// Zombie prefabs in load order, so entry type-1 is the prefab for zombie type "type";
	/// createzombie relies on that mapping.
	/// </summary>
	public UnityScript.Lang.Array	zombiePond = new UnityScript.Lang.Array();
	/// <summary>
	/// Last random depth offset; createpet reuses whatever value the latest createzombie left here.
	/// </summary>
	public float					posplus;
	public float					pospluslast;
	/// <summary>
	/// Copy of zbinhouse.length taken in Update; Update's warning step uses the count from the
	/// previous frame.
	/// </summary>
	public static int				housezbnum;
	public bool						zbattack;
	/// <summary>
	/// Per-type zombie tables of size 20, indexed by zombie type and filled by intizbdata; index 12
	/// and indexes 16 to 19 stay 0.
	/// </summary>
	public static int[]				zbmoney;
	public static float[]			zbspeed;
	public static int[]				zbhp;
	public static int[]				zbattackpower;
	/// <summary>
	/// Shot counts per gun type this level; addexp adds them to each gun's saved experience and
	/// then clears them.
	/// </summary>
	public static int[]				shots;
	/// <summary>
	/// Each effect pool below holds five objects with a cursor; the cursor moves up after every use
	/// and wraps at 5, so a sixth effect reuses the oldest object. Paired pools such as small_blood
	/// and small_blood2 share one cursor.
	/// </summary>
	public static UnityScript.Lang.Array small_blood = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array small_blood2 = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array big_blood = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array big_blood2 = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array head_blood = new UnityScript.Lang.Array();
	public static int				small_blood_using;
	public static int				big_blood_using;
	public static int				head_blood_using;
	public static UnityScript.Lang.Array shell_handgun = new UnityScript.Lang.Array();
	public static int				shell_handgun_using;
	public static UnityScript.Lang.Array splash_helm1 = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array splash_helm2 = new UnityScript.Lang.Array();
	public static int				splash_helm_using;
	public static UnityScript.Lang.Array smoke = new UnityScript.Lang.Array();
	public static int				smoke_using;
	public static spt_sp			dogshock_spt;
	public static spt_sp			lei_explo_spt;
	public static UnityScript.Lang.Array blood_full = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array blood_full2 = new UnityScript.Lang.Array();
	public static int				full_blood_using;
	public static UnityScript.Lang.Array blood_sniper = new UnityScript.Lang.Array();
	public static int				sniper_blood_using;
	public static UnityScript.Lang.Array spark_solid = new UnityScript.Lang.Array();
	public static int				spark_solid_using;
	public static spt_sp			spark_small_spt;
	public static spt_sp			spark_small2_spt;
	public static spt_sp			spark_big_spt;
	public static spt_sp			spark_big2_spt;
	public static spt_sp			spark_sniper_spt;
	public static spt_sp			spark_sniper2_spt;
	public static spt_sp			addhp_spt;
	public static spt_sp			bobo_spt;
	public static UnityScript.Lang.Array knockdoor = new UnityScript.Lang.Array();
	public static int				knockdoor_using;
	/// <summary>
	/// Option flags read in Start; PlayerPrefs.GetInt returns 0 for a missing key, so an option
	/// that was never set counts as off.
	/// </summary>
	public static bool				sound_bol;
	public static bool				music_bol;
	public static bool				intro_bol;
	/// <summary>
	/// Scene objects found by name in Start; soundplay moves and replays them by numeric id.
	/// </summary>
	public static GameObject		snd_changewp;
	public static GameObject		snd_fire_handgun;
	public static GameObject		snd_fire_m4;
	public static GameObject		snd_fire_shotgun;
	public static GameObject		snd_reloadstart;
	public static GameObject		snd_reloadfin;
	public static GameObject		snd_shelldrop;
	public static GameObject		snd_chainsaw;
	public static GameObject		snd_explo;
	public static GameObject		snd_fezombiedead1;
	public static GameObject		snd_fezombiedead2;
	public static GameObject		snd_mazombiedead1;
	public static GameObject		snd_mazombiedead2;
	public static GameObject		snd_mazombiedead3;
	public static GameObject		snd_headshot;
	public static GameObject		snd_fire_uzi;
	public static GameObject		snd_push;
	public static GameObject		snd_victory;
	public static GameObject		snd_lose;
	public static GameObject		snd_ding;
	public static GameObject		snd_pa;
	public static GameObject		snd_door;
	public static GameObject		snd_doorcrush;
	public spt_gameinfo				curgameinfo_spt;
	public spt_medicpack			medpack_spt;
	public spt_blackscreen			blackscreen;
	public spt_dayclear				dayclear;
	public GameObject				textGUIaaaaaaaaaaaaaaaaa;

	public void Start () {

		// Any stored value other than 1 turns the option off, and so does a key that was never
		// saved.
		if(PlayerPrefs.GetInt("enablesound")==1)
		{
			sound_bol=true;
		}
		else
		{
			sound_bol=false;
		}

		if(PlayerPrefs.GetInt("enablemusic")==1)
		{
			music_bol=true;
		}
		else
		{
			music_bol=false;
		}

		if(PlayerPrefs.GetInt("enableintro")==1)
		{
			intro_bol=true;
		}
		else
		{
			intro_bol=false;
		}

		// startnewgame runs first; loadgame then restores a save, or falls back to startnewgame
		// when datacanload is 0. Either way the gun arrays exist before Start reads gunhave[7]
		// below.
		if(newgame)startnewgame();
		if(needloadgame)loadgame();
		// Per-level stats reset after money is known, so addexp measures only what this level
		// earned.
		thislevelkill=0;
		thislevelheadshot=0;
		thislevelbeginmoney=playermoney;

		FPS_RECT=new Rect(0,0,100,100);
		OBJ_RECT=new Rect(100,0,100,100);

		// Each Resources.Load result is the prefab asset; the second line replaces it with the
		// live instance that the rest of the code uses.
		mainplayer=(GameObject)Resources.Load("Prefabs/mainplayer", typeof(GameObject));
		mainplayer=(GameObject)Instantiate(mainplayer);

		// The gun follows this arm bone through targetTransform.
		playerarmpoint=mainplayer.transform.Find("Bone05");

		playergun=(GameObject)Resources.Load("Prefabs/guns", typeof(GameObject));
		playergun=(GameObject)Instantiate(playergun);

		playergun_spt=playergun.GetComponent<spt_gun>();
		playergun_spt.targetTransform=playerarmpoint;

		playergunbody=playergun.transform.Find("shotgun/gun_body").gameObject;
		firepoint=playergun.transform.Find("shotgun/shotgun_fp");

		// Turns off the whole gun hierarchy and then turns the root back on, which leaves the root
		// active and every child gun model hidden.
		playergun.SetActiveRecursively(false);
		playergun.active=true;

		gunexpcur=new int[8];
		gunexplevel=new int[8];
		// Experience thresholds 1000, 2500, 5000 and 10000 give levels 1 to 4; for example 3000
		// gives level 2. addexp caps stored experience at 10001, so 4 is the top level.
		for(int i=1;i<8;i++)
		{
			gunexpcur[i]=PlayerPrefs.GetInt("gunexp"+i);
			if(gunexpcur[i]>=10000)
			{
				gunexplevel[i]=4;
			}
			else if(gunexpcur[i]>=5000)
			{
				gunexplevel[i]=3;
			}
			else if(gunexpcur[i]>=2500)
			{
				gunexplevel[i]=2;
			}
			else if(gunexpcur[i]>=1000)
			{
				gunexplevel[i]=1;
			}
			else
			{
				gunexplevel[i]=0;
			}
		}

		interyourface=(GameObject)Resources.Load("Prefabs/interface", typeof(GameObject));
		interyourface=(GameObject)Instantiate(interyourface);

		// The interface gets references to the player, gun, fire point and this script so it can
		// drive aiming and weapon changes.
		interyourface_spt=interyourface.GetComponent<spt_interface>();
		interyourface_spt.mainplayer=mainplayer;
		interyourface_spt.playergun=playergun;
		interyourface_spt.playerguncur=playergun.transform.Find("shotgun").gameObject;
		interyourface_spt.armpoint=playerarmpoint;
		interyourface_spt.firepoint=firepoint;
		interyourface_spt.playergunbody=playergunbody;
		interyourface_spt.gamemain_spt= this;

		maincamera=(GameObject)Resources.Load("Prefabs/camera", typeof(GameObject));
		maincamera=(GameObject)Instantiate(maincamera);

		camera_spt=maincamera.GetComponent<spt_test_camera>();
		// The targets and both background layers are set before predef runs.
		camera_spt.targetTransform=mainplayer.transform;
		followbg=GameObject.Find("bg_back");
		camera_spt.bgTransform=followbg.transform;
		followbg=GameObject.Find("bg_front");
		camera_spt.bgTransform2=followbg.transform;
		interyourface_spt.maincamera=maincamera;
		interyourface_spt.cam_spt=maincamera.GetComponent<spt_test_camera>();
		camera_spt.predef();
		if(music_bol)maincamera.audio.Play();

		// Level geometry is found by name in the scene; spawning, house placement and door damage
		// all depend on these names existing.
		backdoor=GameObject.Find("backdoor");
		frontdoor=GameObject.Find("frontdoor");
		backboder=GameObject.Find("backboder");
		frontboder=GameObject.Find("frontboder");
		backzbpos=GameObject.Find("backzbpos");
		frontzbpos=GameObject.Find("frontzbpos");
		inhousezbpos[1]=GameObject.Find("inhousezbpos");
		inhousezbpos[2]=GameObject.Find("inhousezbpos2");
		inhousezbpos[3]=GameObject.Find("inhousezbpos3");
		backenter=GameObject.Find("backenter");
		frontenter=GameObject.Find("frontenter");
		housefloor=GameObject.Find("housefloor");
		shelfleft=GameObject.Find("shelfleft");
		shelfright=GameObject.Find("shelfright");
		shelfground=GameObject.Find("shelfground");

		// The x positions of the two borders mark the left and right house limits for the
		// interface and for zombies placed by zbrepos.
		interyourface_spt.houseleft=backboder.transform.position.x;
		interyourface_spt.houseright=frontboder.transform.position.x;

		frontdoorhp=100;
		backdoorhp=100;
		playerhpmax=250;
		playerhp=playerhpmax;

		// -1 marks that no end-of-level countdown is running.
		slowtime=-1;

		// Starts at 0 so that loadwave(0) below sets the first wave's kill target.
		needkill=0;

		thisleveldata=(GameObject)Resources.Load("Prefabs/levels/level"+levelnum, typeof(GameObject));
		thisleveldata=(GameObject)Instantiate(thisleveldata);
		leveldata_spt=thisleveldata.GetComponent<spt_leveldata>();

		// indoorrate is read before loadwave because zbrepos timing uses it from the first frame.
		zombierate2=leveldata_spt.indoorrate;
		totalwave=leveldata_spt.wavecount;
		// Wave 0 is loaded before the multipliers below are set; the camera shows it as wave 1
		// because its number is one-based.
		loadwave(0);
		camera_spt.displaywave(1,wavetype);

		// For example, a level offset of 0.1 gives 1.1; hard mode then makes speed 1.32, money
		// 0.935 and attack 3.3, and leaves hp unchanged.
		globalspeedmulti=1+leveldata_spt.globalspeedmulti;
		globalmoneymulti=1+leveldata_spt.globalmoneymulti;
		globalhpmulti=1+leveldata_spt.globalhpmulti;
		globalattackmulti=1+leveldata_spt.globalattackmulti;
		if(hardmode)
		{
			globalspeedmulti*=1.2f;
			globalmoneymulti*=0.85f;
			globalattackmulti*=3;
		}

		// Level 5 gives 1.5; level 17 gives 0.3, and anything past that is clamped to 0.3.
		zombierate=2-0.1f*levelnum;
		if(zombierate<0.3f)zombierate=0.3f;
		zombietime=zombierate;
		zombietime2=zombierate2;

		posplus=0;

		zbattack=false;

		// Static lists survive scene loads, so they are emptied here before this level's objects
		// are added.
		zbinhouse.clear();

		shots=new int[8];
		for(int i=0;i<8;i++)shots[i]=0;

		small_blood.clear();
		small_blood2.clear();
		big_blood.clear();
		big_blood2.clear();
		head_blood.clear();
		splash_helm1.clear();
		splash_helm2.clear();
		blood_full.clear();
		blood_full2.clear();
		blood_sniper.clear();
		smoke.clear();
		spark_solid.clear();
		knockdoor.clear();

		// Builds five of each pooled effect. predef runs while the object is active, and then the
		// object is hidden until callsp turns it on.
		for(int i=0;i<5;i++)
		{
			GameObject temp_bloodobj;
			spt_sp temp_blood;

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/blood_small", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			small_blood.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/blood_small2", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			small_blood2.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/blood_big", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			big_blood.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/blood_big2", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			big_blood2.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/blood_head", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			head_blood.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/splash_helm1", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			splash_helm1.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/splash_helm2", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			splash_helm2.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/smoke", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			smoke.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/blood_full", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			blood_full.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/blood_full2", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			blood_full2.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/blood_sniper", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			blood_sniper.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/spark_solid", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			spark_solid.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);

			temp_bloodobj=(GameObject)Resources.Load("Prefabs/knockdoor", typeof(GameObject));
			temp_bloodobj=(GameObject)Instantiate(temp_bloodobj);
			temp_blood=temp_bloodobj.GetComponent<spt_sp>();
			knockdoor.push(temp_blood);
			temp_blood.predef();
			temp_bloodobj.SetActiveRecursively(false);
		}
		// Cursors are set back to the start of each pool. The smoke, spark_solid and knockdoor
		// cursors keep their last value, which is always in the range 0 to 4.
		small_blood_using=0;
		big_blood_using=0;
		head_blood_using=0;
		splash_helm_using=0;
		full_blood_using=0;
		sniper_blood_using=0;

		// These effects each exist once instead of in a pool, so a second callsp of the same kind
		// restarts the one object.
		GameObject temp_dogshock;
		GameObject temp_lei_explo;
		GameObject temp_spark_small;
		GameObject temp_spark_small2;
		GameObject temp_spark_big;
		GameObject temp_spark_big2;
		GameObject temp_spark_sniper;
		GameObject temp_spark_sniper2;
		GameObject temp_addhp;
		GameObject temp_bobo;

		temp_dogshock=(GameObject)Resources.Load("Prefabs/dogshock", typeof(GameObject));
		temp_dogshock=(GameObject)Instantiate(temp_dogshock);
		dogshock_spt=temp_dogshock.GetComponent<spt_sp>();
		dogshock_spt.predef();
		temp_dogshock.SetActiveRecursively(false);

		temp_lei_explo=(GameObject)Resources.Load("Prefabs/lei_explo", typeof(GameObject));
		temp_lei_explo=(GameObject)Instantiate(temp_lei_explo);
		lei_explo_spt=temp_lei_explo.GetComponent<spt_sp>();
		lei_explo_spt.predef();
		temp_lei_explo.SetActiveRecursively(false);

		temp_spark_small=(GameObject)Resources.Load("Prefabs/spark_small", typeof(GameObject));
		temp_spark_small=(GameObject)Instantiate(temp_spark_small);
		spark_small_spt=temp_spark_small.GetComponent<spt_sp>();
		spark_small_spt.predef();
		temp_spark_small.SetActiveRecursively(false);

		temp_spark_small2=(GameObject)Resources.Load("Prefabs/spark_small2", typeof(GameObject));
		temp_spark_small2=(GameObject)Instantiate(temp_spark_small2);
		spark_small2_spt=temp_spark_small2.GetComponent<spt_sp>();
		spark_small2_spt.predef();
		temp_spark_small2.SetActiveRecursively(false);

		temp_spark_big=(GameObject)Resources.Load("Prefabs/spark_big", typeof(GameObject));
		temp_spark_big=(GameObject)Instantiate(temp_spark_big);
		spark_big_spt=temp_spark_big.GetComponent<spt_sp>();
		spark_big_spt.predef();
		temp_spark_big.SetActiveRecursively(false);

		temp_spark_big2=(GameObject)Resources.Load("Prefabs/spark_big2", typeof(GameObject));
		temp_spark_big2=(GameObject)Instantiate(temp_spark_big2);
		spark_big2_spt=temp_spark_big2.GetComponent<spt_sp>();
		spark_big2_spt.predef();
		temp_spark_big2.SetActiveRecursively(false);

		temp_spark_sniper=(GameObject)Resources.Load("Prefabs/spark_sniper", typeof(GameObject));
		temp_spark_sniper=(GameObject)Instantiate(temp_spark_sniper);
		spark_sniper_spt=temp_spark_sniper.GetComponent<spt_sp>();
		spark_sniper_spt.predef();
		temp_spark_sniper.SetActiveRecursively(false);

		temp_spark_sniper2=(GameObject)Resources.Load("Prefabs/spark_sniper2", typeof(GameObject));
		temp_spark_sniper2=(GameObject)Instantiate(temp_spark_sniper2);
		spark_sniper2_spt=temp_spark_sniper2.GetComponent<spt_sp>();
		spark_sniper2_spt.predef();
		temp_spark_sniper2.SetActiveRecursively(false);

		temp_addhp=(GameObject)Resources.Load("Prefabs/addhp", typeof(GameObject));
		temp_addhp=(GameObject)Instantiate(temp_addhp);
		addhp_spt=temp_addhp.GetComponent<spt_sp>();
		addhp_spt.predef();
		temp_addhp.SetActiveRecursively(false);

		temp_bobo=(GameObject)Resources.Load("Prefabs/bobo", typeof(GameObject));
		temp_bobo=(GameObject)Instantiate(temp_bobo);
		bobo_spt=temp_bobo.GetComponent<spt_sp>();
		bobo_spt.predef();
		temp_bobo.SetActiveRecursively(false);

		shell_handgun.clear();

		// Five pooled shell objects; reset(0) prepares each one before it is hidden.
		for(int i=0;i<5;i++)
		{
			GameObject temp_shell;
			spt_shell temp_shell_spt;

			temp_shell=(GameObject)Resources.Load("Prefabs/shell_handgun", typeof(GameObject));
			temp_shell=(GameObject)Instantiate(temp_shell);
			temp_shell_spt=temp_shell.GetComponent<spt_shell>();
			shell_handgun.push(temp_shell_spt);
			temp_shell_spt.reset(0);
			temp_shell.SetActiveRecursively(false);
		}
		shell_handgun_using=0;

		// The ids that soundplay uses map onto these objects, for example 22 is victory and 23 is
		// lose.
		snd_changewp=GameObject.Find("sound_changewp");
		snd_fire_handgun=GameObject.Find("sound_fire_handgun");
		snd_fire_shotgun=GameObject.Find("sound_fire_shotgun");
		snd_fire_m4=GameObject.Find("sound_fire_m4");
		snd_reloadstart=GameObject.Find("sound_reloadstart");
		snd_reloadfin=GameObject.Find("sound_reloadfin");
		snd_shelldrop=GameObject.Find("sound_shelldrop");
		snd_chainsaw=GameObject.Find("sound_chainsaw");
		snd_explo=GameObject.Find("sound_explo");
		snd_fezombiedead1=GameObject.Find("sound_fezombiedead1");
		snd_fezombiedead2=GameObject.Find("sound_fezombiedead2");
		snd_mazombiedead1=GameObject.Find("sound_mazombiedead1");
		snd_mazombiedead2=GameObject.Find("sound_mazombiedead2");
		snd_mazombiedead3=GameObject.Find("sound_mazombiedead3");
		snd_headshot=GameObject.Find("sound_headshot");
		snd_fire_uzi=GameObject.Find("sound_fire_uzi");
		snd_push=GameObject.Find("sound_push");
		snd_victory=GameObject.Find("sound_victory");
		snd_lose=GameObject.Find("sound_lose");
		snd_ding=GameObject.Find("sound_ding");
		snd_pa=GameObject.Find("sound_pa");
		snd_door=GameObject.Find("sound_door");
		snd_doorcrush=GameObject.Find("sound_doorcrush");

		spt_aoe.globalaoenum=0;

		medpack_spt.playertransform=mainplayer.transform;
		// The med pack shows only when gun type 7 is owned.
		if(!gunhave[7]) medpack_spt.gameObject.active=false;
		// Fills zombiePond, which createzombie needs; both spawn timers start at 2.5 s in
		// loadwave, so no spawn comes before this.
		loadZombie();
	}

	public void Update () {

		// Any outside raise this frame forces the red state. The in-house count is then added, and
		// both values are reset after eye_spt is told.
		if(warninglevel > 0)mustred=true;	
		warninglevel+=housezbnum;
		eye_spt.changeto(warninglevel,mustred);
		mustred=false;
		warninglevel=0;

		// Back spawns: once the timer runs out and zombies remain, it resets to the rate and
		// spawns one. For example, with rate 1.5 and four left, spawns come at 2.5, 4, 5.5 and 7
		// s. The side's tip stops flashing once none are left.
		backenemytime-=Time.deltaTime;
		if(backenemytime<=0 && backenemynum>0)
		{
			backenemytime=backenemyrate;
			backenemynum--;
			createzombie(1,backenemyarray);
		}
		else if(backenemynum<=0)
		{
			westenemytip.needflash(false);
		}

		// Front spawns follow the same timer logic as the back, at spawn point 2.
		frontenemytime-=Time.deltaTime;
		if(frontenemytime<=0 && frontenemynum>0)
		{
			frontenemytime=frontenemyrate;
			frontenemynum--;
			createzombie(2,frontenemyarray);
		}
		else if(frontenemynum<=0)
		{
			eastenemytip.needflash(false);
		}

		// Indoor placement turns on when ten or more zombies are inside, or when every zombie
		// still needed is already inside (needkill at or below the queue length).
		housezbnum=zbinhouse.length;
		wavetime-=Time.deltaTime;
		if(housezbnum>=10 || needkill<=zbinhouse.length)zbattack=true;

		// A wave ends when all of its kills are done or its time runs out, but not while an intro
		// screen is open. When there is no further wave, victory starts only once needkill is 0.
		if(needkill==0 || wavetime<0)if(!interyourface_spt.introscreen)
		{
			curwave+=1;
			if(curwave<totalwave)
			{
				loadwave(curwave);
				camera_spt.displaywave(curwave+1,wavetype);
			}
			else
			{
				if(needkill==0 && slowtime<=0)
				{	
					// Victory setup: wavetime 999 and needkill -1 keep this branch from firing
					// again, and timeScale 0.2 with slowtime 1.4 gives a slow-motion end.
					wavetime=999;
					Time.timeScale = 0.2f;
					slowtime=1.4f;
					dayclear.gameObject.active=true;
					needkill=-1;
					soundplay(22,mainplayer.transform.position);
				}
			}
		}

		// Death runs once, because slowtime becomes positive. The player and gun are moved to z
		// -9999, out of view; a death is recorded, and the run score drops by 10%, for example
		// 5000 becomes 4500.
		if(playerhp<=0 && slowtime<=0)
		{
			soundplay(23,mainplayer.transform.position);
			callsp(8,mainplayer.transform.position,new Vector3(mainplayer.transform.localScale.x,0,0));
			var temp_position=mainplayer.transform.position;
			temp_position.z=-9999;
			mainplayer.transform.position=temp_position;
			temp_position=playergun.transform.position;
			temp_position.z=-9999;
			playergun.transform.position=temp_position;
			slowtime=1;
			PlayerPrefs.SetInt("thisgamedeath",PlayerPrefs.GetInt("thisgamedeath")+1);
			PlayerPrefs.SetInt("thisgamescore",(int)(PlayerPrefs.GetInt("thisgamescore")*0.9f));
			Time.timeScale=0.2f;
		}
		// During the countdown the black screen appears once 0.5 or less remains; when the
		// countdown goes below 0 the level ends.
		if(slowtime>=0)
		{
			if(slowtime<=0.5f)
			{
				blackscreen.gameObject.active=true;
			}
			slowtime-=Time.deltaTime;
			if(slowtime<0)
			{
				// Victory path. addscore runs before levelnum rises, so the score uses the cleared
				// level's number, and savegame runs after it, so the save points at the next
				// level.
				if(needkill==-1)
				{
					Time.timeScale = 1;
					addexp();
					if(levelnum<maxlevel)
					{
						spt_mainmenu.needload=3;
						addscore();
						levelnum+=1;
						savegame();
					}
					else
					{
						// Final level cleared: the completion flag for the mode is set and
						// datacanload is set to 0, so this finished run can no longer be
						// continued.
						if(hardmode)
						{
							PlayerPrefs.SetInt("comphard",1);
						}
						else
						{
							PlayerPrefs.SetInt("compnormal",1);
						}
						PlayerPrefs.SetInt("datacanload",0);
						spt_mainmenu.needload=4;
						spt_picmanager.quedingpic(6,6,2);
					}
					Application.LoadLevel("loading");
				}
				else
				{
					// Death path: experience is kept and the save keeps the same levelnum, so
					// continuing replays this level; no score is added.
					Time.timeScale = 1;
					addexp();
					savegame();
					spt_mainmenu.needload=4;
					spt_picmanager.quedingpic(5,5,3);
					Application.LoadLevel("loading");
				}
			}
		}
		// While placement is on, one queued zombie is placed each time zombietime2 runs out.
		if(zbattack)
		{
			zombietime2-=Time.deltaTime;
			if(zombietime2<=0)zbrepos();
		}
	}

	public void OnGUI ()
	{
	}

	/// <summary>
	/// Loads zombie1 to zombie15 into zombiePond in order, except that slot 12 loads zombie1. It
	/// also makes one instance of each with its hit boxes turned off. Each prefab needs headbox and
	/// bodybox children, and helmbox when havehelm is set.
	/// </summary>
	public void loadZombie()
	{
		for(int i=1;i<16;i++)
		{
			var zombie_loadnum=i;
			if(i==12)zombie_loadnum=1;
			var temp_z=(GameObject)Resources.Load("Prefabs/zombie"+zombie_loadnum, typeof(GameObject));
			zombiePond.Push(temp_z);
			GameObject temp_zom=(GameObject)Instantiate(temp_z);
			temp_zom.transform.Find("headbox").active=false;
			temp_zom.transform.Find("bodybox").active=false;
			if(temp_zom.transform.Find("Bone01/bodybox")!=null)temp_zom.transform.Find("Bone01/bodybox").active=false;
			spt_zombie temp_s=temp_zom.GetComponent<spt_zombie>();
			if(temp_s.havehelm)temp_zom.transform.Find("helmbox").active=false;
		}
	}

	/// <summary>
	/// typearray holds one-based zombie types and must not be empty; Random.Range with int bounds
	/// excludes the upper bound, so any entry can be picked. creatpos 1 spawns at the back point,
	/// and any other value spawns at the front.
	/// </summary>
	public void createzombie(int creatpos,int[] typearray)
	{
		int randomzom;
		var zomlength = typearray.Length;
		randomzom=Random.Range(0,zomlength);
		print("==========zombietype==============="+(typearray[randomzom]-1));
		newzombie=(GameObject)Instantiate((Object)zombiePond[typearray[randomzom]-1]);
		// A random offset from -4 to 4 moves depth by posplus/10 and height by posplus/64, so
		// neighbouring zombies do not overlap. For example, 2 gives z +0.2 and y +0.03125.
		posplus=Random.Range(-4.0F,4.0F);
		zombie_spt=newzombie.GetComponent<spt_zombie>();
		zombie_spt.posplus=posplus;
		zombie_spt.backdoor=backdoor;
		zombie_spt.frontdoor=frontdoor;
		zombie_spt.backenter=backenter;
		zombie_spt.frontenter=frontenter;
		zombie_spt.mainplayer=mainplayer;
		zombie_spt.mytype=typearray[randomzom];	
		zombie_spt.configscale();
		if(creatpos==1)
		{
			newzombie.transform.position=backzbpos.transform.position;
			zombie_spt.changeorder(1);
		}
		else
		{
			newzombie.transform.position=frontzbpos.transform.position;
			zombie_spt.changeorder(2);
		}
		// Walking limits are the two spawn points, not the house borders that zbrepos uses later.
		zombie_spt.leftendx=backzbpos.transform.position.x;
		zombie_spt.rightendx=frontzbpos.transform.position.x;
		Vector3 temp_pos=newzombie.transform.position;
		temp_pos.z=temp_pos.z+posplus/10;
		temp_pos.y=temp_pos.y+posplus/64;
		newzombie.transform.position=temp_pos;
		newzombie.transform.Find("toutwo").gameObject.active=false;
		zombie_spt.gamemain_spt=this;
	}

	/// <summary>
	/// Makes a type-13 dog linked to its master in both directions. It adds one to needkill because
	/// the dog must also be killed. It is placed just above and behind the master (+0.01 y, +0.06
	/// z) and uses the master's draw order.
	/// </summary>
	public void createpet(spt_zombie master_spt)
	{
		needkill+=1;
		newzombie=(GameObject)Resources.Load("Prefabs/zombie13", typeof(GameObject));
		newzombie=(GameObject)Instantiate(newzombie);
		zombie_spt=newzombie.GetComponent<spt_zombie>();
		zombie_spt.posplus=posplus;
		zombie_spt.backdoor=backdoor;
		zombie_spt.frontdoor=frontdoor;
		zombie_spt.backenter=backenter;
		zombie_spt.frontenter=frontenter;
		zombie_spt.mainplayer=mainplayer;
		zombie_spt.gamemain_spt=this;
		zombie_spt.mytype=13;
		zombie_spt.dogmood=1;
		zombie_spt.imapet=true;
		zombie_spt.mymaster_spt=master_spt;
		master_spt.mydog_spt=zombie_spt;
		zombie_spt.configscale();

		newzombie.transform.position=master_spt.transform.position+new Vector3(0,0.01f,0.06f);
		zombie_spt.changeorder(master_spt.order);
		zombie_spt.leftendx=backzbpos.transform.position.x;
		zombie_spt.rightendx=frontzbpos.transform.position.x;
	}

	/// <summary>
	/// For gun types 1 to 7, adds this level's shots to the saved experience, caps it at 10001 and
	/// clears shots. For example, 9800 plus 300 gives 10001. Kill, headshot and money totals are
	/// then added to the lifetime stats.
	/// </summary>
	public static void addexp()
	{
		for(int i=1;i<8;i++)
		{
			var temp_curexp=0;
			temp_curexp=PlayerPrefs.GetInt("gunexp"+i);
			PlayerPrefs.SetInt("gunexp"+i,temp_curexp+shots[i]);
			if(PlayerPrefs.GetInt("gunexp"+i)>10001)PlayerPrefs.SetInt("gunexp"+i,10001);
			shots[i]=0;
		}
		PlayerPrefs.SetInt("totalkill",(int)(thislevelkill+PlayerPrefs.GetInt("totalkill")));
		PlayerPrefs.SetInt("totalheadshot",(int)(thislevelheadshot+PlayerPrefs.GetInt("totalheadshot")));
		PlayerPrefs.SetInt("totalmoneyearned",playermoney-thislevelbeginmoney+PlayerPrefs.GetInt("totalmoneyearned"));
	}

	/// <summary>
	/// The score is 1000 times (1 + hp share + door hp/200 each + headshots/(kills+1)), times (1 +
	/// 0.2 * level). For example, full hp, doors at 100 and 10 headshots in 20 kills on level 5
	/// give 1000 * 3.476 * 2 = 6952.
	/// </summary>
	public static void addscore()
	{
		var tempscore = 1000*(1+(playerhp/playerhpmax)+(frontdoorhp/200)+(backdoorhp/200)+(thislevelheadshot/(thislevelkill+1)))*(1+0.2f*levelnum);
		// Each recorded death multiplies the level score by 0.9, so two deaths turn 6952 into
		// about 5631; hard mode then doubles it.
		if(PlayerPrefs.GetInt("thisgamedeath")>0)tempscore*=Mathf.Pow(0.9f,PlayerPrefs.GetInt("thisgamedeath"));
		if(hardmode)tempscore*=2;
		var totalscore=PlayerPrefs.GetInt("thisgamescore");
		totalscore=(int)(totalscore+tempscore);
		PlayerPrefs.SetInt("thisgamescore",totalscore);
		// The run total, truncated to int, replaces the mode's record whenever it is higher.
		if(hardmode)
		{
			if(PlayerPrefs.GetInt("thisgamescore")>PlayerPrefs.GetInt("hardrecord"))PlayerPrefs.SetInt("hardrecord",PlayerPrefs.GetInt("thisgamescore"));
		}
		else
		{
			if(PlayerPrefs.GetInt("thisgamescore")>PlayerPrefs.GetInt("normalrecord"))PlayerPrefs.SetInt("normalrecord",PlayerPrefs.GetInt("thisgamescore"));
		}
	}

	/// <summary>
	/// Called when a zombie gets inside; it waits in this queue until zbrepos places it.
	/// </summary>
	public static void pushzb(GameObject zbneedpush)
	{
		zbinhouse.Push(zbneedpush);
	}

	/// <summary>
	/// Resets to level 1 with money 0. Slots hold guns 1 and 5, those are the only owned guns,
	/// every perk is off and each gun gets its starting ammo. datacanload 0 blocks continuing the
	/// old run.
	/// </summary>
	public static void startnewgame()
	{
		PlayerPrefs.SetInt("datacanload",0);
		levelnum=1;
		newgame=false;

		playermoney=0;
		gunslot=new int[3];
		gunhave=new bool[8];
		gunammo=new int[8];
		guncurclip=new int[8];
		gunslot[0]=1;
		gunslot[1]=5;
		gunslot[2]=0;
		gunhave[1]=true;
		gunhave[2]=false;
		gunhave[3]=false;
		gunhave[4]=false;
		gunhave[5]=true;
		gunhave[6]=false;
		gunhave[7]=false;
		gunammo[1]=999;
		gunammo[2]=200;
		gunammo[3]=100;
		gunammo[4]=20;
		gunammo[5]=3;
		gunammo[6]=30;
		gunammo[7]=50;
		haveperk=new bool[42];
		for(var i=0;i<42;i++)haveperk[i]=false;
		// intizbdata reads hardmode, which this method leaves as it was; loadgame sets it to false
		// before falling back here.
		intizbdata();
		thislevelkill=0;
		thislevelheadshot=0;
		thislevelbeginmoney=playermoney;

		PlayerPrefs.SetInt("thisgamescore",0);
		PlayerPrefs.SetInt("thisgamedeath",0);
	}

	/// <summary>
	/// Places the oldest queued zombie at one of three indoor spots and resets the timer. When the
	/// queue is empty it turns placement off instead.
	/// </summary>
	public void zbrepos()
	{
		zombietime2=zombierate2;
		if(zbinhouse.length>0)
		{
			GameObject temp_zbneedpush=null;
			
			temp_zbneedpush=(GameObject)zbinhouse.Shift();		
			// The zombie is turned back on here, since it was queued while inside the house.
			temp_zbneedpush.SetActiveRecursively(true);
			
			temp_zbneedpush.transform.Find("toutwo").gameObject.active=false;
			
			int temp_which=Random.Range(1,4);
			Vector3 temp_pos=temp_zbneedpush.transform.position;
			temp_pos.x=inhousezbpos[temp_which].transform.position.x;
			temp_pos.y=inhousezbpos[temp_which].transform.position.y;
			temp_zbneedpush.transform.position=temp_pos;
			// trueposz records z before the per-spot depth change below.
			zombie_spt=temp_zbneedpush.GetComponent<spt_zombie>();
			zombie_spt.housefloor=housefloor;
			zombie_spt.trueposz=temp_zbneedpush.transform.position.z;
			// A dog placed indoors turns angry and stops being a pet, and a master loses its dog
			// flag, so the pair no longer act together.
			if(zombie_spt.imadog)
			{
				zombie_spt.dogangry();
				zombie_spt.imapet=false;
			}
			if(zombie_spt.ihaveadog)
			{
				zombie_spt.ihaveadog=false;
			}
			// Spots 1 and 2 use order 7 and push z back by 1 plus the spot's height above the
			// floor, so 0.5 above the floor adds 1.5. Spot 3 is the shelf: order 8, the shelf
			// bounds, z +1 and an x jitter of ±0.5.
			switch(temp_which)
			{
				case 1:
				{
					zombie_spt.changeorder(7);
					temp_pos=temp_zbneedpush.transform.position;
					temp_pos.z=temp_pos.z+(1+inhousezbpos[temp_which].transform.position.y-housefloor.transform.position.y);
					temp_zbneedpush.transform.position=temp_pos;
					break;
				}
				case 2:
				{
					zombie_spt.changeorder(7);
					temp_pos=temp_zbneedpush.transform.position;
					temp_pos.z=temp_pos.z+(1+inhousezbpos[temp_which].transform.position.y-housefloor.transform.position.y);
					temp_zbneedpush.transform.position=temp_pos;
					break;	
				}
				case 3:
				{
					zombie_spt.changeorder(8);
					zombie_spt.shelfy=shelfleft.transform.position.y;
					zombie_spt.dropaimy=shelfleft.transform.position.y;
					zombie_spt.floory=shelfground.transform.position.y;
					zombie_spt.shelfleftx=shelfleft.transform.position.x;
					zombie_spt.shelfrightx=shelfright.transform.position.x;
					temp_pos=temp_zbneedpush.transform.position;
					temp_pos.z=temp_pos.z+1;
					temp_zbneedpush.transform.position=temp_pos;
					temp_pos=temp_zbneedpush.transform.position;
					temp_pos.x+=Random.Range(-0.5f,0.5f);
					temp_zbneedpush.transform.position=temp_pos;
					break;
				}
			}
			// From here the zombie is bounded by the house borders instead of the outdoor spawn
			// points.
			zombie_spt.dropspeed=-0.75f;
			zombie_spt.leftendx=backboder.transform.position.x;
			zombie_spt.rightendx=frontboder.transform.position.x;
		}
		else
		{
			zbattack=false;
		}
	}


	/// <summary>
	/// Plays a one-shot effect by type: 1, 3, 5, 8, 9, 13 and 16 cycle five-object pools, and 6, 7,
	/// 10 to 12, 14 and 15 reuse single objects. Any other number does nothing. For most types
	/// spdir is a world point the effect faces through LookAt.
	/// </summary>
	public static void callsp(int sptype,Vector3 sppos,Vector3 spdir)
	{
		Vector3 temp_scale;
		Vector3 temp_angle;
		// Type 1 picks one of two small-blood pools (Random.Range(1,3) gives 1 or 2). It flips the
		// y scale when the target is to the right and sets z rotation to 180 when it is to the
		// left, so the sprite faces the correct way.
		if(sptype==1)
		{
			//blood type 1 small blood, 2 blood drop, 3 helmet, 4 smoke, 5 big blood
			var random_which=Random.Range(1,3);
			spt_sp temp_blood=null;
			if(random_which==1)
			{
				temp_blood=(spt_sp)small_blood[small_blood_using];
			}
			else
			{
				temp_blood=(spt_sp)small_blood2[small_blood_using];
			}
			temp_blood.transform.position=sppos;
			temp_blood.transform.LookAt(spdir);
			temp_scale=temp_blood.transform.localScale;
			if(spdir.x>sppos.x)
			{
				temp_scale.y=-Mathf.Abs(temp_scale.y);
			}
			else
			{
				temp_scale.y=Mathf.Abs(temp_scale.y);
			}
			temp_blood.transform.localScale=temp_scale;
			temp_angle=temp_blood.transform.localEulerAngles;
			if(spdir.x-sppos.x<0)
			{
				temp_angle.z=180;
			}
			else
			{
				temp_angle.z=0;
			}
			temp_blood.transform.localEulerAngles=temp_angle;
			temp_blood.gameObject.SetActiveRecursively(true);
			temp_blood.changeframe();
			temp_blood.framecurtime=0;
			small_blood_using+=1;
			if(small_blood_using>=5)small_blood_using=0;
		}
		else if(sptype==2)
		{
			// Type 2 uses only the sign of spdir.x as the facing and flips the z scale when it is
			// positive.
			spt_sp temp_headblood=(spt_sp)head_blood[head_blood_using];
			temp_headblood.transform.position=sppos;
			temp_scale=temp_headblood.transform.localScale;
			if(spdir.x>0)
			{
				temp_scale.z=-Mathf.Abs(temp_scale.z);
			}
			else
			{
				temp_scale.z=Mathf.Abs(temp_scale.z);
			}
			temp_headblood.transform.localScale=temp_scale;
			temp_headblood.gameObject.SetActiveRecursively(true);
			temp_headblood.changeframe();
			temp_headblood.framecurtime=0;
			head_blood_using+=1;
			if(head_blood_using>=5)head_blood_using=0;
		}
		else if(sptype==3)
		{
			var random_which2=Random.Range(1,3);
			spt_sp temp_blood2=null;
			if(random_which2==1)
			{
				temp_blood2=(spt_sp)splash_helm1[splash_helm_using];
			}
			else
			{
				temp_blood2=(spt_sp)splash_helm2[splash_helm_using];
			}
			temp_blood2.transform.position=sppos;
			temp_blood2.transform.LookAt(spdir);
			temp_scale=temp_blood2.transform.localScale;
			if(spdir.x>sppos.x)
			{
				temp_scale.y=-Mathf.Abs(temp_scale.y);
			}
			else
			{
				temp_scale.y=Mathf.Abs(temp_scale.y);
			}
			temp_blood2.transform.localScale=temp_scale;
			temp_angle=temp_blood2.transform.localEulerAngles;
			if(spdir.x-sppos.x<0)
			{
				temp_angle.z=180;
			}
			else
			{
				temp_angle.z=0;
			}
			temp_blood2.transform.localEulerAngles=temp_angle;
			temp_blood2.gameObject.SetActiveRecursively(true);
			temp_blood2.changeframe();
			temp_blood2.framecurtime=0;
			splash_helm_using+=1;
			if(splash_helm_using>=5)splash_helm_using=0;
		}
		else if(sptype==4)
		{
			// Type 4 resets the rotation only when spdir.y is 0 or 1, with y 1 keeping the current
			// x rotation; other y values keep the object's previous rotation and scale. spdir.x
			// picks the facing.
			spt_sp temp_smoke=(spt_sp)smoke[smoke_using];
			temp_smoke.transform.position=sppos;
			if(spdir.y==0)
			{
				temp_angle=temp_smoke.transform.localEulerAngles;
				temp_angle.x=0;
				temp_angle.y=270;
				temp_smoke.transform.localEulerAngles=temp_angle;
				temp_scale=temp_smoke.transform.localScale;
				if(spdir.x>0)
				{
					temp_scale.z=-Mathf.Abs(temp_scale.z);
				}
				else
				{
					temp_scale.z=Mathf.Abs(temp_scale.z);
				}
				temp_smoke.transform.localScale=temp_scale;
			}
			else if(spdir.y==1)
			{
				temp_angle=temp_smoke.transform.localEulerAngles;
				temp_angle.y=270;
				temp_smoke.transform.localEulerAngles=temp_angle;
				temp_scale=temp_smoke.transform.localScale;
				if(spdir.x>0)
				{
					temp_scale.z=-Mathf.Abs(temp_scale.z);
				}
				else
				{
					temp_scale.z=Mathf.Abs(temp_scale.z);
				}
				temp_smoke.transform.localScale=temp_scale;
			}
			temp_smoke.gameObject.SetActiveRecursively(true);
			temp_smoke.changeframe();
			temp_smoke.framecurtime=0;
			smoke_using+=1;
			if(smoke_using>=5)smoke_using=0;
		}
		else if(sptype==5)
		{
			//blood type 1 small blood, 2 blood drop, 3 helmet, 4 smoke, 5 big blood
			var random_which3=Random.Range(1,3);
			// Type 5 uses the same random pool pick and facing logic as type 1, with the big-blood
			// pools.
			spt_sp temp_blood3=null;
			if(random_which3==1)
			{
				temp_blood3=(spt_sp)big_blood[big_blood_using];
			}
			else
			{
				temp_blood3=(spt_sp)big_blood2[big_blood_using];
			}
			temp_blood3.transform.position=sppos;
			temp_blood3.transform.LookAt(spdir);
			temp_scale=temp_blood3.transform.localScale;
			if(spdir.x>sppos.x)
			{
				temp_scale.y=-Mathf.Abs(temp_scale.y);
			}
			else
			{
				temp_scale.y=Mathf.Abs(temp_scale.y);
			}
			temp_blood3.transform.localScale=temp_scale;
			temp_angle=temp_blood3.transform.localEulerAngles;
			if(spdir.x-sppos.x<0)
			{
				temp_angle.z=180;
			}
			else
			{
				temp_angle.z=0;
			}
			temp_blood3.transform.localEulerAngles=temp_angle;
			temp_blood3.gameObject.SetActiveRecursively(true);
			temp_blood3.changeframe();
			temp_blood3.framecurtime=0;
			big_blood_using+=1;
			if(big_blood_using>=5)big_blood_using=0;
		}
		else if(sptype==6)
		{
			//dog corpse shock effect
			dogshock_spt.transform.position=sppos;
			// Type 6 has a single object; it is moved, shown and restarted from frame 0.
			dogshock_spt.gameObject.SetActiveRecursively(true);
			dogshock_spt.changeframe();
			dogshock_spt.framecurtime=0;
		}
		else if(sptype==7)
		{
			//large corpse explosion
			lei_explo_spt.transform.position=sppos;
			lei_explo_spt.gameObject.SetActiveRecursively(true);
			lei_explo_spt.changeframe();
			lei_explo_spt.framecurtime=0;
			// Type 7 uses spdir as the explosion's scale, not as a direction.
			lei_explo_spt.transform.localScale=spdir;
		}
		else if(sptype==8)
		{
			//new blood
			var random_which4=Random.Range(1,3);
			// Type 8 picks between the two full-blood pools and faces by the sign of spdir.x. The
			// death in Update passes the player's x scale here.
			spt_sp temp_blood4=null;
			if(random_which4==1)
			{
				temp_blood4=(spt_sp)blood_full[full_blood_using];
			}
			else
			{
				temp_blood4=(spt_sp)blood_full2[full_blood_using];
			}
			temp_blood4.transform.position=sppos;
			temp_scale=temp_blood4.transform.localScale;
			if(spdir.x>0)
			{
				temp_scale.z=-Mathf.Abs(temp_scale.z);
			}
			else
			{
				temp_scale.z=Mathf.Abs(temp_scale.z);
			}
			temp_blood4.transform.localScale=temp_scale;
			temp_blood4.gameObject.SetActiveRecursively(true);
			temp_blood4.changeframe();
			temp_blood4.framecurtime=0;
			full_blood_using+=1;
			if(full_blood_using>=5)full_blood_using=0;
		}
		else if(sptype==9)
		{
			//new blood by sniper
			spt_sp temp_blood5=(spt_sp)blood_sniper[sniper_blood_using];
			// Type 9 uses the sniper-blood pool with the type 1 facing rules.
			temp_blood5.transform.position=sppos;
			temp_blood5.transform.LookAt(spdir);
			temp_scale=temp_blood5.transform.localScale;
			if(spdir.x>sppos.x)
			{
				temp_scale.y=-Mathf.Abs(temp_scale.y);
			}
			else
			{
				temp_scale.y=Mathf.Abs(temp_scale.y);
			}
			temp_blood5.transform.localScale=temp_scale;
			temp_angle=temp_blood5.transform.localEulerAngles;
			if(spdir.x-sppos.x<0)
			{
				temp_angle.z=180;
			}
			else
			{
				temp_angle.z=0;
			}
			temp_blood5.transform.localEulerAngles=temp_angle;
			temp_blood5.gameObject.SetActiveRecursively(true);
			temp_blood5.changeframe();
			temp_blood5.framecurtime=0;
			sniper_blood_using+=1;
			if(sniper_blood_using>=5)sniper_blood_using=0;
		}
		else if(sptype==10)
		{
			// Types 10 to 12 each pick one of two single spark objects at random and use the type
			// 1 facing rules.
			var random_which5=Random.Range(1,3);
			spt_sp temp_s1=null;
			if(random_which5==1)temp_s1=spark_small_spt;else temp_s1=spark_small2_spt;
			temp_s1.transform.position=sppos;
			temp_s1.transform.LookAt(spdir);
			temp_scale=temp_s1.transform.localScale;
			if(spdir.x>sppos.x)
			{
				temp_scale.y=-Mathf.Abs(temp_scale.y);
			}
			else
			{
				temp_scale.y=Mathf.Abs(temp_scale.y);
			}
			temp_s1.transform.localScale=temp_scale;
			temp_angle=temp_s1.transform.localEulerAngles;
			if(spdir.x-sppos.x<0)
			{
				temp_angle.z=180;
			}
			else
			{
				temp_angle.z=0;
			}
			temp_s1.transform.localEulerAngles=temp_angle;
			temp_s1.gameObject.SetActiveRecursively(true);
			temp_s1.changeframe();
			temp_s1.framecurtime=0;
		}
		else if(sptype==11)
		{
			var random_which6=Random.Range(1,3);
			spt_sp temp_s2=null;
			if(random_which6==1)temp_s2=spark_big_spt;else temp_s2=spark_big2_spt;
			temp_s2.transform.position=sppos;
			temp_s2.transform.LookAt(spdir);
			temp_scale=temp_s2.transform.localScale;
			if(spdir.x>sppos.x)
			{
				temp_scale.y=-Mathf.Abs(temp_scale.y);
			}
			else
			{
				temp_scale.y=Mathf.Abs(temp_scale.y);
			}
			temp_s2.transform.localScale=temp_scale;
			temp_angle=temp_s2.transform.localEulerAngles;
			if(spdir.x-sppos.x<0)
			{
				temp_angle.z=180;
			}
			else
			{
				temp_angle.z=0;
			}
			temp_s2.transform.localEulerAngles=temp_angle;
			temp_s2.gameObject.SetActiveRecursively(true);
			temp_s2.changeframe();
			temp_s2.framecurtime=0;
		}
		else if(sptype==12)
		{
			var random_which7=Random.Range(1,3);
			spt_sp temp_s3=null;
			if(random_which7==1)temp_s3=spark_sniper_spt;else temp_s3=spark_sniper2_spt;
			temp_s3.transform.position=sppos;
			temp_s3.transform.LookAt(spdir);
			temp_scale=temp_s3.transform.localScale;
			if(spdir.x>sppos.x)
			{
				temp_scale.y=-Mathf.Abs(temp_scale.y);
			}
			else
			{
				temp_scale.y=Mathf.Abs(temp_scale.y);
			}
			temp_s3.transform.localScale=temp_scale;
			temp_angle=temp_s3.transform.localEulerAngles;
			if(spdir.x-sppos.x<0)
			{
				temp_angle.z=180;
			}
			else
			{
				temp_angle.z=0;
			}
			temp_s3.transform.localEulerAngles=temp_angle;
			temp_s3.gameObject.SetActiveRecursively(true);
			temp_s3.changeframe();
			temp_s3.framecurtime=0;
		}
		else if(sptype==13)
		{
			// Type 13 is the spark_solid pool with the type 1 facing rules.
			spt_sp temp_s4=null;
			temp_s4=(spt_sp)spark_solid[spark_solid_using];
			temp_s4.transform.position=sppos;
			temp_s4.transform.LookAt(spdir);
			temp_scale=temp_s4.transform.localScale;
			if(spdir.x>sppos.x)
			{
				temp_scale.y=-Mathf.Abs(temp_scale.y);
			}
			else
			{
				temp_scale.y=Mathf.Abs(temp_scale.y);
			}
			temp_s4.transform.localScale=temp_scale;
			temp_angle=temp_s4.transform.localEulerAngles;
			if(spdir.x-sppos.x<0)
			{
				temp_angle.z=180;
			}
			else
			{
				temp_angle.z=0;
			}
			temp_s4.transform.localEulerAngles=temp_angle;
			temp_s4.gameObject.SetActiveRecursively(true);
			temp_s4.changeframe();
			temp_s4.framecurtime=0;
			spark_solid_using+=1;
			if(spark_solid_using>=5)spark_solid_using=0;
		}
		else if(sptype==14)
		{
			// Type 14 only needs a position.
			addhp_spt.transform.position=sppos;
			addhp_spt.gameObject.SetActiveRecursively(true);
			addhp_spt.changeframe();
			addhp_spt.framecurtime=0;
		}
		else if(sptype==15)
		{
			bobo_spt.transform.position=sppos;
			bobo_spt.gameObject.SetActiveRecursively(true);
			bobo_spt.changeframe();
			bobo_spt.framecurtime=0;
			temp_scale=bobo_spt.transform.localScale;
			// Type 15 copies spdir.x into the z scale, so its sign sets the facing and its size
			// sets the depth scale.
			temp_scale.z=spdir.x;
			bobo_spt.transform.localScale=temp_scale;
		}
		else if(sptype==16)
		{
			spt_sp temp_kd=null;
			temp_kd=(spt_sp)knockdoor[knockdoor_using];
			// Type 16 keeps the pooled object's own depth and moves only x and y to sppos.
			Vector3 temp_pos=temp_kd.transform.position;
			temp_pos.x=sppos.x;
			temp_pos.y=sppos.y;
			temp_kd.transform.position=temp_pos;
			// The aim point's depth is forced to 5 before LookAt; the facing checks then use
			// spdir.x as usual.
			spdir.z=5;
			temp_kd.transform.LookAt(spdir);
			temp_scale=temp_kd.transform.localScale;
			if(spdir.x>sppos.x)
			{
				temp_scale.y=-Mathf.Abs(temp_scale.y);
			}
			else
			{
				temp_scale.y=Mathf.Abs(temp_scale.y);
			}
			temp_kd.transform.localScale=temp_scale;
			temp_angle=temp_kd.transform.localEulerAngles;
			if(spdir.x-sppos.x<0)
			{
				temp_angle.z=180;
			}
			else
			{
				temp_angle.z=0;
			}
			temp_kd.transform.localEulerAngles=temp_angle;
			temp_kd.gameObject.SetActiveRecursively(true);
			temp_kd.changeframe();
			temp_kd.framecurtime=0;
			knockdoor_using+=1;
			if(knockdoor_using>=5)knockdoor_using=0;
		}
	}


	/// <summary>
	/// Takes the next of five pooled shells, sets its look with changeshell, places it 0.1 closer
	/// than shellpos and restarts it with shelldir.x - 1.5. The cursor wraps at 5.
	/// </summary>
	public static void callshell(int shelltype,Vector3 shellpos,Vector3 shelldir)
	{
		spt_shell temp_shell=(spt_shell)shell_handgun[shell_handgun_using];
		temp_shell.changeshell(shelltype);
		temp_shell.transform.position=shellpos;
		Vector3 temp_pos=temp_shell.transform.position;
		temp_pos.z=temp_pos.z-0.1f;
		temp_shell.transform.position=temp_pos;
		temp_shell.reset(shelldir.x-1.5f);
		temp_shell.gameObject.SetActiveRecursively(true);
		shell_handgun_using+=1;
		if(shell_handgun_using>=5)shell_handgun_using=0;
	}

	/// <summary>
	/// Does nothing when sound is off. soundtype must be one of the listed ids; ids 3, 5, 6, 8 and
	/// anything above 27 have no case.
	/// </summary>
	public static void soundplay(int soundtype,Vector3 soundpos)
	{
		if(sound_bol)
		{
			GameObject temp_sound = null; 
			switch(soundtype)
			{
				case 1:
				{
					temp_sound=snd_changewp;
					break;
				}
				case 2:
				{
					temp_sound=snd_fire_handgun;
					break;
				}
				case 4:
				{
					temp_sound=snd_fire_m4;
					break;
				}
				case 7:
				{
					temp_sound=snd_fire_shotgun;
					break;
				}
				case 9:
				{
					temp_sound=snd_reloadstart;
					break;
				}
				case 10:
				{
					temp_sound=snd_reloadfin;
					break;
				}
				case 11:
				{
					temp_sound=snd_shelldrop;
					break;
				}
				case 12:
				{
					temp_sound=snd_chainsaw;
					break;
				}
				case 13:
				{
					temp_sound=snd_explo;
					break;
				}
				case 14:
				{
					temp_sound=snd_fezombiedead1;
					break;
				}
				case 15:
				{
					temp_sound=snd_fezombiedead2;
					break;
				}
				case 16:
				{
					temp_sound=snd_mazombiedead1;
					break;
				}
				case 17:
				{
					temp_sound=snd_mazombiedead2;
					break;
				}
				case 18:
				{
					temp_sound=snd_mazombiedead3;
					break;
				}
				case 19:
				{
					temp_sound=snd_headshot;
					break;
				}
				case 20:
				{
					temp_sound=snd_fire_uzi;
					break;
				}
				case 21:
				{
					temp_sound=snd_push;
					break;
				}
				case 22:
				{
					temp_sound=snd_victory;
					break;
				}
				case 23:
				{
					temp_sound=snd_lose;
					break;
				}
				case 24:
				{
					temp_sound=snd_ding;
					break;
				}
				case 25:
				{
					temp_sound=snd_pa;
					break;
				}
				case 26:
				{
					temp_sound=snd_door;
					break;
				}
				case 27:
				{
					temp_sound=snd_doorcrush;
					break;
				}
			}
			// Each id has a single audio object, so Stop then Play restarts it at the new
			// position, cutting off any copy still playing.
			temp_sound.transform.position=soundpos;
			temp_sound.audio.Stop();
			temp_sound.audio.Play();
		}
	}

	/// <summary>
	/// Sets up wave wavenum from the level data: its time limit, its source and, for each active
	/// side, its spawn count, zombie list and rate. The counts are added to the remaining spawns
	/// and to needkill.
	/// </summary>
	public void loadwave(int wavenum)
	{
		wavetime=leveldata_spt.wavetime[wavenum];
		wavetype=leveldata_spt.wavefrom[wavenum];
		// Hard mode writes the scaled values back into the level data: counts times 1.2 with
		// truncation (7 becomes 8) and spawn gaps times 0.85.
		if(hardmode)
		{
			leveldata_spt.backnum[wavenum]=(int)(leveldata_spt.backnum[wavenum]*1.2f);
			leveldata_spt.frontnum[wavenum]=(int)(leveldata_spt.frontnum[wavenum]*1.2f);
			leveldata_spt.backwaverate[wavenum]*=0.85f;
			leveldata_spt.frontwaverate[wavenum]*=0.85f;
		}
		if(wavetype!=2)backenemynum+=leveldata_spt.backnum[wavenum];
		if(wavetype!=1)frontenemynum+=leveldata_spt.frontnum[wavenum];

		// Only waves 0 to 5 have their own zombie lists; a later wave keeps the lists of the
		// previous one.
		switch(wavenum)
		{
			case 0:
			{
				if(wavetype!=2)backenemyarray=leveldata_spt.backwave1;
				if(wavetype!=1)frontenemyarray=leveldata_spt.frontwave1;
				break;
			}
			case 1:
			{
				if(wavetype!=2)backenemyarray=leveldata_spt.backwave2;
				if(wavetype!=1)frontenemyarray=leveldata_spt.frontwave2;
				break;
			}
			case 2:
			{
				if(wavetype!=2)backenemyarray=leveldata_spt.backwave3;
				if(wavetype!=1)frontenemyarray=leveldata_spt.frontwave3;
				break;
			}
			case 3:
			{
				if(wavetype!=2)backenemyarray=leveldata_spt.backwave4;
				if(wavetype!=1)frontenemyarray=leveldata_spt.frontwave4;
				break;
			}
			case 4:
			{
				if(wavetype!=2)backenemyarray=leveldata_spt.backwave5;
				if(wavetype!=1)frontenemyarray=leveldata_spt.frontwave5;
				break;
			}
			case 5:
			{
				if(wavetype!=2)backenemyarray=leveldata_spt.backwave6;
				if(wavetype!=1)frontenemyarray=leveldata_spt.frontwave6;
				break;
			}
		}

		backenemyrate=leveldata_spt.backwaverate[wavenum];
		frontenemyrate=leveldata_spt.frontwaverate[wavenum];

		// Both sides wait 2.5 s before their first spawn of the wave.
		backenemytime=2.5f;
		frontenemytime=2.5f;

		enemynum=backenemynum+frontenemynum;
		if(backenemynum>0)	westenemytip.needflash(true);else westenemytip.needflash(false);
		if(frontenemynum>0)	eastenemytip.needflash(true);else eastenemytip.needflash(false);

		// needkill grows by the same counts added to the spawn totals, after any hard-mode
		// scaling.
		if(wavetype!=2)needkill+=leveldata_spt.backnum[wavenum];
		if(wavetype!=1)needkill+=leveldata_spt.frontnum[wavenum];

		//wave intro or story event

		if(wavetype>3)
		{
			// Any wavetype from 4 up spawns from both sides; 4 to 20 then show an intro and 21 or
			// more load an event prefab.
			if(wavetype<21)
			{
				//this is wave intro
				showintro(wavetype);
			}
			else
			{
				//this is wave event
				spwave(wavetype);
			}
		}
	}

	/// <summary>
	/// Writes the run state to PlayerPrefs and sets datacanload to 1 so loadgame will restore it.
	/// Gun experience is stored separately by addexp.
	/// </summary>
	public static void savegame()
	{
		var temp=true;
		PlayerPrefs.SetFloat("curver",1);
		PlayerPrefs.SetInt("datacanload",1);
		PlayerPrefs.SetInt("levelnum",levelnum);
		PlayerPrefs.SetInt("playermoney",playermoney);
		PlayerPrefs.SetInt("gunslot0",gunslot[0]);
		PlayerPrefs.SetInt("gunslot1",gunslot[1]);
		PlayerPrefs.SetInt("gunslot2",gunslot[2]);
		for(var i=1;i<8;i++)
		{
			if(gunhave[i]==temp)PlayerPrefs.SetInt("gunhave"+i,1);else PlayerPrefs.SetInt("gunhave"+i,0);
			// The clip and reserve ammo are saved as one total; loadgame puts it all back into
			// gunammo, and guncurclip starts at 0.
			PlayerPrefs.SetInt("gunammo"+i,gunammo[i]+guncurclip[i]);
		}
		for(var i=0;i<42;i++)if(haveperk[i])PlayerPrefs.SetInt("haveperk"+i,1);else PlayerPrefs.SetInt("haveperk"+i,0);
		if(hardmode)PlayerPrefs.SetInt("hardmode",1);else PlayerPrefs.SetInt("hardmode",0);
	}

	/// <summary>
	/// Clears needloadgame. If a save exists it restores the run, mapping a stored level 0 to 1.
	/// Otherwise it turns hard mode off and starts a new game.
	/// </summary>
	public static void loadgame()
	{
		needloadgame=false;
		if(PlayerPrefs.GetInt("datacanload")!=0)
		{
			newgame=false;
			levelnum=PlayerPrefs.GetInt("levelnum");
			if(levelnum==0)levelnum=1;
			playermoney=PlayerPrefs.GetInt("playermoney");
			// hardmode is read before intizbdata so the zombie hp and money tables match the saved
			// mode.
			if(PlayerPrefs.GetInt("hardmode")==1)hardmode=true;else hardmode=false;
			gunslot=new int[3];
			gunhave=new bool[8];
			gunammo=new int[8];
			guncurclip=new int[8];
			gunslot[0]=PlayerPrefs.GetInt("gunslot0");
			gunslot[1]=PlayerPrefs.GetInt("gunslot1");
			gunslot[2]=PlayerPrefs.GetInt("gunslot2");
			for(var i=1;i<8;i++)
			{
				if(PlayerPrefs.GetInt("gunhave"+i)!=0)gunhave[i]=true;else gunhave[i]=false;
				gunammo[i]=PlayerPrefs.GetInt("gunammo"+i);
			}
			haveperk=new bool[42];
			for(var i=0;i<42;i++)if(PlayerPrefs.GetInt("haveperk"+i)!=0)haveperk[i]=true;else haveperk[i]=false;
			intizbdata();
			thislevelkill=0;
			thislevelheadshot=0;
			thislevelbeginmoney=playermoney;
		}
		else
		{
			hardmode=false;
			startnewgame();
		}
	}
	
	/// <summary>
	/// Builds the per-type zombie tables. Speed and attack are the same in both modes; hard mode
	/// gives more hp and less money, for example type 1 has 33 hp and gives 35 money normally, and
	/// 50 hp and 10 money on hard.
	/// </summary>
	public static void intizbdata()
	{
		zbspeed=new float[20];
		zbspeed[1]=0.25f;
		zbspeed[2]=0.15f;
		zbspeed[3]=0.28f;
		zbspeed[4]=0.32f;
		zbspeed[5]=0.18f;
		zbspeed[6]=0.30f;
		zbspeed[7]=0.22f;
		zbspeed[8]=0.16f;
		zbspeed[9]=0.80f;
		zbspeed[10]=0.80f;
		zbspeed[11]=0.80f;
		zbspeed[13]=0.40f;
		zbspeed[14]=0.32f;
		zbspeed[15]=0.80f;
		zbhp=new int[20];
		zbmoney=new int[20];
		if(hardmode)
		{
			zbhp[1]=50;
			zbhp[2]=320;
			zbhp[3]=57;
			zbhp[4]=42;
			zbhp[5]=250;
			zbhp[6]=37;
			zbhp[7]=60;
			zbhp[8]=280;
			zbhp[9]=45;
			zbhp[10]=45;
			zbhp[11]=45;
			zbhp[13]=18;
			zbhp[14]=45;
			zbhp[15]=12;
			zbmoney[1]=10;
			zbmoney[2]=30;
			zbmoney[3]=15;
			zbmoney[4]=10;
			zbmoney[5]=20;
			zbmoney[6]=10;
			zbmoney[7]=10;
			zbmoney[8]=25;
			zbmoney[9]=15;
			zbmoney[10]=15;
			zbmoney[11]=15;
			zbmoney[13]=10;
			zbmoney[14]=10;
			zbmoney[15]=5;
		}
		else
		{
			zbhp[1]=33;
			zbhp[2]=300;
			zbhp[3]=38;
			zbhp[4]=28;
			zbhp[5]=200;
			zbhp[6]=25;
			zbhp[7]=40;
			zbhp[8]=250;
			zbhp[9]=30;
			zbhp[10]=30;
			zbhp[11]=30;
			zbhp[13]=15;
			zbhp[14]=30;
			zbhp[15]=12;
			zbmoney[1]=35;
			zbmoney[2]=80;
			zbmoney[3]=40;
			zbmoney[4]=30;
			zbmoney[5]=65;
			zbmoney[6]=30;
			zbmoney[7]=35;
			zbmoney[8]=70;
			zbmoney[9]=40;
			zbmoney[10]=40;
			zbmoney[11]=40;
			zbmoney[13]=20;
			zbmoney[14]=30;
			zbmoney[15]=10;
		}
		zbattackpower=new int[20];
		zbattackpower[1]=5;
		zbattackpower[2]=10;
		zbattackpower[3]=5;
		zbattackpower[4]=5;
		zbattackpower[5]=9;
		zbattackpower[6]=5;
		zbattackpower[7]=5;
		zbattackpower[8]=10;
		zbattackpower[9]=5;
		zbattackpower[10]=5;
		zbattackpower[11]=5;
		zbattackpower[13]=3;
		zbattackpower[14]=5;
		zbattackpower[15]=3;
	}

	/// <summary>
	/// Shows ammo for the gun in slot gunpos. Type 0 leaves the text as it was; types 5 and 7 show
	/// only the clip; every other type shows clip/reserve, such as "12/200".
	/// </summary>
	public void updateguninfo(int gunpos,int guntype)
	{
		switch(guntype)
		{
			case 0:
			{
				return;
			}
			case 5:
			case 7:
			{
				guninfo[gunpos].text=""+guncurclip[guntype];
				return;
			}
			default:
			{
				guninfo[gunpos].text=""+guncurclip[guntype]+"/"+gunammo[guntype];
				break;
			}
		}
	}

	/// <summary>
	/// Passing true shows the indoor part and hides the outdoor one; false does the reverse.
	/// </summary>
	public void indoorpartswap(bool swaptype)
	{
		part_indoor.SetActiveRecursively(swaptype);
		part_outdoor.SetActiveRecursively(!swaptype);
	}

	public GameObject gimmehero()
	{
		return mainplayer;
	}

	/// <summary>
	/// splashdir 1 adds to the left overlay's alpha, and any other value to the right one; repeated
	/// calls add up.
	/// </summary>
	public void screensplash(int splashdir,float bloodamont)
	{
		if(splashdir==1)
		{
			Color temp_color=leftblood.guiTexture.color;
			temp_color.a+=bloodamont;
			leftblood.guiTexture.color=temp_color;
		}
		else
		{
			Color temp_color=rightblood.guiTexture.color;
			temp_color.a+=bloodamont;
			rightblood.guiTexture.color=temp_color;
		}
	}

	/// <summary>
	/// doordir 1 damages the back door, and any other value the front door. Hits count only while
	/// hp is above 0. For example, hp 8 with damage 10 falls to -2, plays the crush sound, and
	/// later hits are ignored. The door frame gets the hp truncated to int.
	/// </summary>
	public void damagedoor(int doordir,int doordamage)
	{
		if(doordir==1)
		{
			if(backdoorhp>0)
			{
				backdoorhp-=doordamage;
				soundplay(26,backdoor.transform.position);
				if(backdoorhp<=0)soundplay(27,backdoor.transform.position);
				backdoor_spt.changeframe((int)backdoorhp);
			}
		}
		else
		{
			if(frontdoorhp>0)
			{
				frontdoorhp-=doordamage;
				soundplay(26,frontdoor.transform.position);
				if(frontdoorhp<=0)soundplay(27,frontdoor.transform.position);
				frontdoor_spt.changeframe((int)frontdoorhp);
			}
		}
	}

	/// <summary>
	/// Only when intros are enabled: it spawns the intro prefab, stores the current timeScale in
	/// the interface and sets introscreen, which stops Update from advancing waves. timeScale 0
	/// then pauses the game.
	/// </summary>
	public void showintro(int intronum)
	{
		//this is wave intro
		if(intro_bol)
		{
			GameObject temp_intro = null;
			temp_intro=(GameObject)Resources.Load("Prefabs/intros/intro"+intronum, typeof(GameObject));
			temp_intro=(GameObject)Instantiate(temp_intro);
			interyourface_spt.temptimescale=Time.timeScale;
			interyourface_spt.introscreen=true;
			Time.timeScale=0;
			curgameinfo_spt=temp_intro.GetComponent<spt_gameinfo>();
			curgameinfo_spt.display();
		}
	}

	/// <summary>
	/// Spawns the event prefab for this wave number.
	/// </summary>
	public void spwave(int spwavenum)
	{
		//this is wave event
		GameObject temp_wave = null;
		temp_wave=(GameObject)Resources.Load("Prefabs/spwave/spwave"+spwavenum, typeof(GameObject));
		temp_wave=(GameObject)Instantiate(temp_wave);
	}

	/// <summary>
	/// curgameinfo_spt is assigned in this class only by showintro, so this forwards to the intro
	/// shown most recently.
	/// </summary>
	public void fuckintro()
	{
		curgameinfo_spt.fuckoff();
	}
}
