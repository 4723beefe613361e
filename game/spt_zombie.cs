/*
 * Runs one enemy (walker, dog or bat) in a side-view house defense. Start rolls its hit points and
 * attack from per-type tables in spt_test_main. Update then runs a per-frame state machine keyed
 * on order: walk to a door, batter it, chase and strike the player, climb or drop between levels,
 * or play the dog's fear sequence. changeorder is the one place states are entered and it resets
 * push and motion for the new state, while behit applies damage, knockback, death and rewards.
 * Door hit points, player hit points, money and kill counts live as statics in spt_test_main and
 * are read and written in place.
 */
using UnityEngine;

[System.Serializable]
public class spt_zombie : MonoBehaviour {
	
	//注册
	public int mytype;
	public int myattack;
	public float maxspeed;
	public float movespeed;
	/// <summary>
	/// Signed rate applied to both y and z in order 7; its sign picks which of the two landing
	/// checks can end the climb.
	/// </summary>
	public float dropspeed;
	/// <summary>
	/// Fall speed in order 8: changeorder(8) zeroes it and Update adds 20 per second each second,
	/// so after 0.5 s it falls at 10 units per second.
	/// </summary>
	public float realdropspeed;
	public int hp;
	/// <summary>
	/// Scales pushpower only for damage types 1 to 3 in behit.
	/// </summary>
	public float pushmulti;
	/// <summary>
	/// Knockback store: behit adds to it, capped at 150 (220 for type 5), and Update drains it at
	/// 320 per second while converting it into movecap.
	/// </summary>
	public float bepush;
	/// <summary>
	/// Subtracted from forward motion as movespeed*(1-movecap), so values above 1 make the enemy
	/// slide backward.
	/// </summary>
	public float movecap;
	/// <summary>
	/// Per-instance offset in 1/64 units added to every door, floor and landing coordinate; 32
	/// shifts them by 0.5.
	/// </summary>
	public float posplus;
	/// <summary>
	/// Seconds left before Destroy; Start sets -1 so the countdown in Update stays off until behit
	/// sets 3.
	/// </summary>
	public float deathclock;
	public int order; //0死，1进左门，2进右门，3攻左门，4攻右门，5攻击老刘，6攻击拦路者，7上右楼梯，8降落，9上左楼梯，10恐惧，11狗攻左门，12狗攻右门
	/// <summary>
	/// Makes the kill bookkeeping in behit happen once even if more hits arrive before the object
	/// is gone.
	/// </summary>
	public bool needreportdead = true;
	/// <summary>
	/// Depth restored when a climb in order 7 ends, since the climb also moves z.
	/// </summary>
	public float trueposz;
	/// <summary>
	/// Facing is stored as localScale.x being +myscale (moving toward -x) or -myscale (moving
	/// toward +x); configscale captures it.
	/// </summary>
	public float myscale;
	public bool havehelm;
	public float anispeed;
	/// <summary>
	/// Horizontal reach used for door stops and player contact; Start raises it to 1.0 for dogs and
	/// 0.5 for bats.
	/// </summary>
	public float myrange = 0.2f;
	public spt_test_main gamemain_spt;
	/// <summary>
	/// When true, the next changeorder keeps bepush instead of clearing it, then resets this flag.
	/// </summary>
	public bool keeppush;
	/// <summary>
	/// Fraction of the swing still left when damage lands: with attackrate 1.0 and sticktime 0.4,
	/// the hit comes once attacktime drops under 0.4, 0.6 s into the swing.
	/// </summary>
	public float sticktime;
	public Transform mybloodpoint;
	public int mydeadsound;
	//重复注册狗狗
	public GameObject backdoor;
	public GameObject frontdoor;
	public GameObject backenter;
	public GameObject frontenter;
	public GameObject housefloor;
	public GameObject mainplayer;
	public float backdoorx;
	public float frontdoorx;
	public float backenterx;
	public float frontenterx;
	public float housefloory;
	public float leftendx;
	public float rightendx;
	public float shelfy;
	public float shelfleftx;
	public float shelfrightx;
	public float floory;
	public float dropaimy;
	public GameObject deadmeat;  //存调用的肉
	public int underaoe;
	/// <summary>
	/// Length of the attack clip, used as the full swing cycle; attackrate2 is the jumpattack
	/// length for dog door attacks.
	/// </summary>
	public float attackrate;
	public float attackrate2;
	public float attacktime;
	/// <summary>
	/// Raised when a swing starts and lowered after the hit lands, so a swing deals damage at most
	/// once.
	/// </summary>
	public bool willdamage;
	public bool needchangdir;
	public int pain; //负数左后仰，正数右后仰
	/// <summary>
	/// Money multiplier for this hit's kill reward; behit resets it to 1 before applying damage.
	/// </summary>
	public int monetmulti;
	//随机兽性
	public bool imadog;
	/// <summary>
	/// A dog following a master; mymaster_spt is the master it copies speed from and clears when
	/// hit.
	/// </summary>
	public bool imapet;
	public Transform mymaster;
	public spt_zombie mymaster_spt;
	public int dogmood; //1为饿狗，2发现老刘，3激怒
	public bool ihaveadog;
	public int needadog;  //自己主人计数，结束后生成一只狗
	public Transform mydog;
	public spt_zombie mydog_spt;
	/// <summary>
	/// Seconds left in the fear state; changeorder(10) sets 0.5.
	/// </summary>
	public float shocktime;
	public int temporder;//恐惧结束之后的路线
	/// <summary>
	/// While positive, the dog door attack only counts this down instead of running its swing.
	/// </summary>
	public float dogholdtime;
	//飞蝙蝠
	public bool imabat;
	/// <summary>
	/// Point the bat steers toward each frame; x is a door or the player and y is set above spawn.
	/// </summary>
	public Vector2 flytarget;

	//meat pond
	public UnityScript.Lang.Array meatPond = new UnityScript.Lang.Array();

	// Use this for initialization
	public virtual void Start() {
		if (imadog == true) {
			//置入前景
			Vector3 temppos722 = gameObject.transform.Find("Bone01/bodybox").position;
			temppos722.z = 6.0f;
			gameObject.transform.Find("Bone01/bodybox").position = temppos722;
			// Dogs use a wider reach and time door attacks from the jumpattack clip instead of
			// attack.
			myrange = 1.0f;
			attackrate2 = gameObject.animation["jumpattack"].length;
			changemood(dogmood);
		} else if (imabat == true) {
			//置入前景
			Vector3 temppos722 = gameObject.transform.Find("Bone01/bodybox").position;
			temppos722.z = 6.0f;
			gameObject.transform.Find("Bone01/bodybox").position = temppos722;
			//修改飞行高度
			flytarget.y = gameObject.transform.position.y + Random.Range (1.2f, 1.6f);
			Vector3 temppos725 = gameObject.transform.position;
			temppos725.y = gameObject.transform.position.y + Random.Range (1.2f, 2.0f);
			gameObject.transform.position = temppos725;
			//设置出入口旋转
			if (order == 1) flytarget.x = backdoorx; else flytarget.x = frontdoorx;
			myrange = 0.5f;
		}else {
			//置入前景
			Vector3 temppos722 = gameObject.transform.Find("headbox").position;
			temppos722.z = 6.0f;
			gameObject.transform.Find("headbox").position = temppos722;
			Vector3 temppos88 = gameObject.transform.Find("bodybox").position;
			temppos88.z = 6.0f;
			gameObject.transform.Find("bodybox").position = temppos88;
		}
		if (havehelm == true) {
			//置入前景
			Vector3 temppos = gameObject.transform.Find("helmbox").position;
			temppos.z = 6.0f;
			gameObject.transform.Find("helmbox").position = temppos;
		}
		// Example: base 100, global multiplier 1.5 and a roll of 0.8 to 1.2 give 120 to 180 hit
		// points, truncated to int.
		hp = (int)((spt_test_main.zbhp[mytype])*spt_test_main.globalhpmulti*Random.Range(0.8f,1.2f));
		myattack = (int)((spt_test_main.zbattackpower[mytype])*spt_test_main.globalattackmulti);
		deathclock = -1.0f;
		gameObject.animation.wrapMode = WrapMode.Loop;
		attackrate = gameObject.animation["attack"].length;
		attacktime = 0.0f;
		movecap = 0.0f;
		pain = 0;
		mybloodpoint = gameObject.transform.Find("bloodpoint");
		// With a dog, the pet is spawned by createpet after two frames spent in order 1 or 2.
		if (ihaveadog == true) needadog = 2;
		loadMeat();
	}

	/// <summary>
	/// Push order fixes the indexes that behit reads: head meat first, body meat second.
	/// </summary>
	public virtual void loadMeat () {
		//load in meat types
		GameObject meat = Resources.Load("Prefabs/headmeat", typeof(GameObject)) as GameObject;
		meatPond.Push(meat);
		meat = Resources.Load("Prefabs/bodymeat", typeof(GameObject)) as GameObject;
		meatPond.Push(meat);
	}

	// Update is called once per frame
	public virtual void Update () {
		// Pain decays toward zero; the int cast truncates, so at 60 fps 20 - 0.5 = 19.5 becomes
		// 19, a drop of one degree per frame either way.
		if (pain > 0) {
			pain = (int)(pain - 30.0f*Time.deltaTime);
			if (pain < 0) pain = 0;
		}else if (pain < 0) {
			pain = (int)(pain + 30.0f*Time.deltaTime);
			if (pain > 0) pain = 0;
		}
		if (bepush > 0) {
			// Example: bepush 80 gives movecap 5, a forward factor of -4, so the enemy slides back
			// at four times its speed for about 0.25 s until the push drains.
			movecap = bepush / 16.0f;
			if (movecap > 15) movecap = 15;
			bepush = bepush - 320.0f*Time.deltaTime;
			if (bepush <= 0) {
				// Once the push is spent, motion returns to normal and the walk clip speed is
				// restored.
				movecap = 0;
				gameObject.animation["walk"].speed = maxspeed*anispeed;
			}
		}
		switch (order) {
			case 0:
				// A dead enemy stops moving; a factor of 1-movecap at or below zero holds it in
				// place or lets a lingering push slide it back.
				if (movecap < 1) movecap = 1;
				break;
			case 1:
				// Pet spawn countdown, shared by both walking directions.
				if (needadog > 0) {
					needadog = needadog - 1;
					if (needadog <= 0) gamemain_spt.createpet(this);
				}
				if (imabat == true) {
					// A bat ignores the door and switches to chasing the player once its reach
					// passes the door x.
					if (gameObject.transform.position.x + myrange + posplus/64.0f > backdoorx) {
						//近战了
						mainplayer = gamemain_spt.gimmehero();
						flytarget.y = flytarget.y + 0.5f;
						changeorder(5);
					}
				} else if (spt_test_main.backdoorhp > 0) {
					if (imadog == true) {
						// Example: backdoorx 5, myrange 0.2, posplus 32 pins the enemy at 5 - 0.2
						// - 0.5 = 4.3 so its reach just touches the door.
						if (gameObject.transform.position.x + myrange + posplus/64.0f > backdoorx) {
							Vector3 temppos = gameObject.transform.position;
							temppos.x = backdoorx - myrange - posplus/64.0f;
							gameObject.transform.position = temppos;
							changeorder(11);
						}
					} else if (gameObject.transform.position.x + myrange + posplus/64.0f > backdoorx) {
						Vector3 temppos = gameObject.transform.position;
						temppos.x = backdoorx - myrange - posplus/64.0f;
						gameObject.transform.position = temppos;
						changeorder(3);
					}
				}else if (gameObject.transform.position.x + posplus/64.0f > backenterx) pushme();
				break;
			case 2:
				if (needadog > 0) {
					needadog = needadog - 1;
					if (needadog <= 0) gamemain_spt.createpet(this);
				}
				if (imabat == true) {
					// Mirror of order 1 for enemies walking toward -x, so the reach is measured on
					// the left side.
					if (gameObject.transform.position.x - myrange + posplus/64.0f < frontdoorx) {
						//近战了
						mainplayer = gamemain_spt.gimmehero();
						flytarget.y = flytarget.y + 0.5f;
						changeorder(5);
					}
				} else if (spt_test_main.frontdoorhp > 0) {
					if (imadog == true) {
						if (gameObject.transform.position.x - myrange + posplus/64.0f < frontdoorx) {
							Vector3 temppos = gameObject.transform.position;
							temppos.x = frontdoorx + myrange - posplus/64.0f;
							gameObject.transform.position = temppos;
							changeorder(12);
						}
					} else if (gameObject.transform.position.x - myrange + posplus/64.0f < frontdoorx) {
						Vector3 temppos = gameObject.transform.position;
						temppos.x = frontdoorx + myrange - posplus/64.0f;
						gameObject.transform.position = temppos;
						changeorder(4);
					}
				}else if (gameObject.transform.position.x + posplus/64.0f < frontenterx) pushme();
				break;
			case 3:
				// attacktime counts down from attackrate; the door hit lands once it falls below
				// attackrate*sticktime, and willdamage limits it to one hit per swing.
				if (attacktime < attackrate*sticktime) {
					if (willdamage == true) {
						gamemain_spt.damagedoor(1,5);
						// Shake only grows while under 0.5, so it tops out below 0.6: 0.45 becomes
						// 0.55 and then stops.
						if (spt_test_camera.screenshake < 0.5f) spt_test_camera.screenshake = spt_test_camera.screenshake + 0.1f;
						spt_test_main.callsp(16,mybloodpoint.position + new Vector3(0, Random.Range(-0.2f,0.2f), 0), new Vector3(mybloodpoint.position.x-1, mybloodpoint.position.y + Random.Range(-0.5f,0.5f), mybloodpoint.position.z - 0.3f));
					willdamage = false;
					}
					// Leaves for the doorway only at the end of a swing, and sets 0.1 so the
					// restart check below does not begin a new swing in the same frame.
					if (attacktime <= 0 && spt_test_main.backdoorhp <= 0) {
						attacktime = 0.1f;
						changeorder(1);
					}
				}
				if (attacktime <= 0) {
					attacktime = attackrate;
					gameObject.animation["attack"].time = 0;
					gameObject.animation.Play("attack");
					willdamage = true;
				} else attacktime = attacktime - Time.deltaTime;
				break;
			// Same swing cycle as order 3, aimed at door 2 and returning to order 2 when it falls.
			case 4:
				if (attacktime < attackrate*sticktime) {
					if (willdamage == true) {
						gamemain_spt.damagedoor(2,5);
						if (spt_test_camera.screenshake < 0.5f) spt_test_camera.screenshake = spt_test_camera.screenshake + 0.1f;
						spt_test_main.callsp(16,mybloodpoint.position + new Vector3(0, Random.Range(-0.2f,0.2f), 0), new Vector3(mybloodpoint.position.x-1, mybloodpoint.position.y + Random.Range(-0.5f,0.5f), mybloodpoint.position.z - 0.01f));	
						willdamage = false;
					}
					if (attacktime <= 0 && spt_test_main.frontdoorhp <= 0) {
						attacktime = 0.1f;
						changeorder(2);
					}
				}
				if (attacktime <= 0) {
					attacktime = attackrate;
					gameObject.animation["attack"].time = 0;
					gameObject.animation.Play("attack");
					willdamage = true;
				} else attacktime = attacktime - Time.deltaTime;
				break;
			case 5:
				// Raised every frame while chasing or attacking the player.
				spt_test_main.warninglevel = spt_test_main.warninglevel + 1;
				spt_test_main.mustred = true;
				// Enters melee only when in reach and not being pushed hard; a push above 50 keeps
				// it chasing.
				if (Mathf.Abs(mainplayer.transform.position.x-gameObject.transform.position.x) <= myrange && bepush <= 50.0f) changeorder(6); else {
					if (imabat == true) flytarget.x = mainplayer.transform.position.x;
					//changedir
					bool willchange = false;
					if (mainplayer.transform.position.x > gameObject.transform.position.x + myrange){
						// Exact float comparison holds because localScale.x is only ever assigned
						// +myscale or -myscale.
						if (gameObject.transform.localScale.x == myscale) willchange = true;
					}
					if (mainplayer.transform.position.x < gameObject.transform.position.x - myrange) {
						if (gameObject.transform.localScale.x == -myscale) willchange = true;
					}
					if (willchange) changedir ();
				}
				break;
			case 6:
				spt_test_main.warninglevel = spt_test_main.warninglevel + 1;
				spt_test_main.mustred = true;
				if (attacktime < attackrate*sticktime) {
					if (willdamage == true) {
						// The blow lands if the player is within twice the reach, so stepping back
						// a little does not dodge it.
						if (Mathf.Abs(mainplayer.transform.position.x-gameObject.transform.position.x) < myrange*2.0f) {
							if (spt_test_main.playerhp > 0) {
								spt_test_main.playerhp = spt_test_main.playerhp - myattack;
								float screensplashstrength = myattack;
								// Example: an attack of 25 gives a splash strength of 2.5, shown
								// on the side picked by facing.
								screensplashstrength = screensplashstrength/10;
								if (gameObject.transform.localScale.x > 0) gamemain_spt.screensplash(2,screensplashstrength); else gamemain_spt.screensplash(1,screensplashstrength);
								if (spt_test_main.playerhp < 0) spt_test_main.playerhp = 0;
								spt_test_main.callsp(1,mybloodpoint.position + new Vector3(Random.Range(-0.1f,0.1f),0,-0.8f), new Vector3(mybloodpoint.position.x-gameObject.transform.localScale.x, mybloodpoint.position.y + Random.Range(-0.5f,0.5f), mybloodpoint.position.z - 0.3f));
							}
							if (spt_interface.canpush > 0) {
								spt_interface.canpush = spt_interface.canpush - myattack;
								// The push meter is floored at 0.01 so a hit never leaves it at or
								// below zero: 5 minus 8 becomes 0.01.
								if (spt_interface.canpush <= 0) spt_interface.canpush = 0.01f;
							}
						}
						willdamage = false;
					}
					if (attacktime < 0) {
						// Leaving melee needs the player beyond reach plus 0.1, a margin over the
						// entry test so it does not flip between orders 5 and 6.
						if (Mathf.Abs(mainplayer.transform.position.x-gameObject.transform.position.x) > myrange+0.1f) {
							attacktime = 0.1f;
							changeorder(5);
						}
					}
				}
				// Too close: backs off at 2 units per second away from the player, clamped to the
				// level edge and to exactly myrange from the player.
				if (Mathf.Abs(mainplayer.transform.position.x-gameObject.transform.position.x) < myrange-0.05f) {
					if (gameObject.transform.localScale.x > 0) {
						Vector3 temppos = gameObject.transform.position;
						temppos.x = temppos.x + 2.0f*Time.deltaTime;
						gameObject.transform.position = temppos;
						if (gameObject.transform.position.x > rightendx) {
							temppos.x = rightendx;
							gameObject.transform.position = temppos;
						}
						if (mainplayer.transform.position.x - gameObject.transform.position.x < -myrange) {
							temppos.x = mainplayer.transform.position.x + myrange;
							gameObject.transform.position = temppos;
						}
					} else {
						Vector3 temppos = gameObject.transform.position;
						temppos.x = temppos.x - 2.0f*Time.deltaTime;
						gameObject.transform.position = temppos;
						if (gameObject.transform.position.x < leftendx) {
							temppos.x = leftendx;
							gameObject.transform.position = temppos;
						}
						if (mainplayer.transform.position.x - gameObject.transform.position.x > myrange) {
							temppos.x = mainplayer.transform.position.x - myrange;
							gameObject.transform.position = temppos;
						}
					}
				}
				// A strong push breaks off the attack; keeppush makes changeorder(5) keep the push
				// so the knockback still plays out.
				if (bepush > 50) {
					keeppush = true;
					willdamage = false;
					attacktime = 0.1f;
					changeorder(5);
				}
				if (imadog == false && imabat == false) {
					// Walkers add to the block counter for the side they stand on; positive scale
					// faces -x, so the enemy is right of the player.
					if (gameObject.transform.localScale.x > 0) spt_interface.playerblockright = spt_interface.playerblockright + 1; else spt_interface.playerblockleft = spt_interface.playerblockleft + 1;
				}
				if (attacktime <= 0) {
					attacktime = attackrate;
					gameObject.animation["attack"].time = 0;
					gameObject.animation.Play("attack");
					willdamage = true;
				} else attacktime = attacktime - Time.deltaTime;
				break;
			case 7: {
				// Climbing moves y and z together at dropspeed and stops at the house floor level,
				// whether going up or down.
				Vector3 temppos = gameObject.transform.position;
				temppos.y = temppos.y + dropspeed*Time.deltaTime;
				temppos.z = temppos.z + dropspeed*Time.deltaTime;
				gameObject.transform.position = temppos;
				if (dropspeed >= 0 && gameObject.transform.position.y >= housefloor.transform.position.y + posplus/64.0f) {
					// Hit boxes hidden by changeorder(7) come back on landing, and z returns to
					// trueposz.
					gameObject.transform.Find("headbox").active = true;
					gameObject.transform.Find("bodybox").active = true;
						temppos = gameObject.transform.position;
						temppos.z = trueposz;
						temppos.y = housefloor.transform.position.y + posplus/64.0f;
						gameObject.transform.position = temppos;
						changeorder(5);
				}
			if (dropspeed <= 0 && gameObject.transform.position.y <= housefloor.transform.position.y + posplus/64.0f) {
				gameObject.transform.Find("headbox").active = true;
				gameObject.transform.Find("bodybox").active = true;
					temppos = gameObject.transform.position;
					temppos.z = trueposz;
					temppos.y = housefloor.transform.position.y + posplus/64.0f;
					gameObject.transform.position = temppos;
					changeorder(5);
				}
				bool willchange = false;
				// Turns in place to face the player using a fixed 0.2 margin rather than myrange.
				if (mainplayer.transform.position.x > gameObject.transform.position.x + 0.2f){
					if (gameObject.transform.localScale.x == myscale) willchange = true;
				}
				if (mainplayer.transform.position.x < gameObject.transform.position.x - 0.2f) {
					if (gameObject.transform.localScale.x == -myscale) willchange = true;
				}
				if (willchange) changedirwhennotmove();
				break;
			}
			case 8: {
				realdropspeed = realdropspeed + 20.0f*Time.deltaTime;
				Vector3 temppos = gameObject.transform.position;
				temppos.y = temppos.y - realdropspeed*Time.deltaTime;
				gameObject.transform.position = temppos;
				// On landing, the target level picks the next state: the shelf leads to order 9,
				// any other level to order 7.
				if (gameObject.transform.position.y <= dropaimy + posplus/64.0f) {
					gameObject.transform.Find("headbox").active = true;
					gameObject.transform.Find("bodybox").active = true;
					temppos = gameObject.transform.position;
					temppos.y = dropaimy + posplus/64.0f;
					gameObject.transform.position = temppos;
					spt_test_main.callsp(4,gameObject.transform.position,Vector3.left);  //sand
					spt_test_main.callsp(4,gameObject.transform.position,Vector3.right);  //sand
					if (dropaimy == shelfy) changeorder(9); else changeorder(7);
				}
				break;
			}
			case 9:
				// Stepping past either shelf end, or standing within 0.2 of the player's x, drops
				// the enemy to the floor.
				if (gameObject.transform.position.x <= shelfleftx || gameObject.transform.position.x >= shelfrightx || Mathf.Abs(mainplayer.transform.position.x-gameObject.transform.position.x) <= 0.2f) {
					dropaimy = floory;
					changeorder(8);
				} else {
					bool willchange = false;
					if (mainplayer.transform.position.x > gameObject.transform.position.x + 0.2f){
						if (gameObject.transform.localScale.x == myscale) willchange = true;
					}
					if (mainplayer.transform.position.x < gameObject.transform.position.x - 0.2f) {
						if (gameObject.transform.localScale.x == -myscale) willchange = true;
					}
					if (willchange) changedir ();
				}
				break;
			case 10:
				shocktime = shocktime - Time.deltaTime;
				// When fear ends, the dog turns angry and resumes the order saved in temporder.
				if (shocktime <= 0) {
					dogangry();
					changeorder(temporder);
				}
				break;
			case 11:
				// Dog version of the door attack, timed by the jumpattack length; dogholdtime adds
				// a hold before the countdown resumes after each swing.
				if (dogholdtime <= 0) {
					if (attacktime < attackrate2*sticktime) {
						if (willdamage == true) {
							gamemain_spt.damagedoor(1,5);
							if (spt_test_camera.screenshake < 0.5f) spt_test_camera.screenshake = spt_test_camera.screenshake + 0.1f;
							spt_test_main.callsp(16,mybloodpoint.position + new Vector3(0, Random.Range(-0.2f,0.2f), 0), new Vector3(mybloodpoint.position.x-1, mybloodpoint.position.y + Random.Range(-0.5f,0.5f), mybloodpoint.position.z - 0.3f));
							willdamage = false;
						}
						if (spt_test_main.backdoorhp <= 0 && attacktime <= 0) {
							attacktime = 0.1f;
							changeorder(1);
						} else if (attacktime <= 0) dogholdtime = 0.01f;
					}
					if (attacktime <= 0) {
						attacktime = attackrate2;
						gameObject.animation["jumpattack"].time = 0;
						gameObject.animation.Play("jumpattack");
						willdamage = true;
					} else attacktime = attacktime - Time.deltaTime;
				} else dogholdtime = dogholdtime - Time.deltaTime;
				break;
			case 12:
				if (dogholdtime <= 0) {
					if (attacktime < attackrate2*sticktime) {
						if (willdamage == true) {
							gamemain_spt.damagedoor(2,5);
							if (spt_test_camera.screenshake < 0.5f) spt_test_camera.screenshake = spt_test_camera.screenshake + 0.1f;
							spt_test_main.callsp(16,mybloodpoint.position + new Vector3(0, Random.Range(-0.2f,0.2f), 0), new Vector3(mybloodpoint.position.x-1, mybloodpoint.position.y + Random.Range(-0.5f,0.5f), mybloodpoint.position.z - 0.3f));
							willdamage = false;
						}
						if (spt_test_main.frontdoorhp <= 0 && attacktime <= 0) {
							attacktime = 0.1f;
							changeorder(2);
						} else if (attacktime <= 0) dogholdtime = 0.01f;
					}
					if (attacktime <= 0) {
						attacktime = attackrate2;
						gameObject.animation["jumpattack"].time = 0;
						gameObject.animation.Play("jumpattack");
						willdamage = true;
					} else attacktime = attacktime - Time.deltaTime;
				} else dogholdtime = dogholdtime - Time.deltaTime;
				break;
		}
		if (imabat == true) {
			// A bat moves toward flytarget at |movespeed| along the unit direction, so its speed
			// does not depend on distance.
			Vector3 flydir = new Vector3(flytarget.x - gameObject.transform.position.x, flytarget.y - gameObject.transform.position.y, 0);
			gameObject.transform.position = gameObject.transform.position+Time.deltaTime*flydir/flydir.magnitude*Mathf.Abs(movespeed);
		} else {
			Vector3 temppos = gameObject.transform.position;
			// Walkers move along x only, scaled by 1-movecap so a push slows or reverses them.
			temppos.x = temppos.x + movespeed*Time.deltaTime*(1-movecap);
			gameObject.transform.position = temppos;
		}
		if (movecap > 0) {
			gameObject.animation["walk"].speed = maxspeed*anispeed;
			// Only backward sliding (movecap over 1) is clamped to the level ends.
			if (movecap > 1) {
					if (gameObject.transform.position.x > rightendx ) {
						Vector3 temppos = gameObject.transform.position;
						temppos.x = rightendx;
						gameObject.transform.position = temppos;
					}
					if (gameObject.transform.position.x < leftendx ) {
						Vector3 temppos = gameObject.transform.position;
						temppos.x = leftendx;
						gameObject.transform.position = temppos;
					}
				}
		}
		if (deathclock > 0) {
			deathclock = deathclock - Time.deltaTime;
			// Destroy runs once the 3 s death timer set by behit runs out.
			if (deathclock <= 0) Destroy (gameObject);
		}
	}
	
	/// <summary>
	/// Runs after animation is applied each frame, so the pain tilt adds to the animated Bone01
	/// pose instead of being overwritten; bats skip it.
	/// </summary>
	public virtual void LateUpdate() {
		if (imabat == false) {
			if (pain != 0) {
				Vector3 tempangles = gameObject.transform.Find("Bone01").transform.eulerAngles;
				tempangles.z = tempangles.z + pain;
				gameObject.transform.Find("Bone01").transform.eulerAngles = tempangles;
			}
		}
	}
	
	public virtual void behit(int damage, int pushpower, int damagetype) {
		// Hitting a master whose pet already exists frees the dog: it saves its current order,
		// enters fear and stops being a pet.
		if (ihaveadog == true && needadog <= 0) {
			ihaveadog = false;
			mydog_spt.temporder = mydog_spt.order;
			mydog_spt.changeorder(10);
			mydog_spt.imapet = false;
		}
		
		if (imapet == true) {
			imapet = false;
			mymaster_spt.ihaveadog = false;
		}
		monetmulti = 1;
		switch (damagetype) { 
			case 1:
				// Type 1 doubles damage, halves push and tilts one way; type 2 does plain damage
				// with full push and the opposite tilt.
				hp = hp - damage*2;
				bepush = bepush + pushpower*0.5f*pushmulti;
				if (bepush > 150) bepush = 150;
				pain = 20;
				break;
			case 2:
				hp = hp - damage;
				bepush = bepush +pushpower*pushmulti;
				if (bepush > 150) bepush = 150;
				pain = -20;
				break;
			case 3:
				// Type 3 halves both damage and push; the float product is truncated back to int.
				hp = (int)(hp - damage*0.5f);
				bepush = bepush +pushpower*0.5f*pushmulti;
				if (bepush > 150) bepush = 150;
				pain = 20;
				break;		
			case 4:
				hp = hp - damage;
				bepush = bepush + pushpower;
				if (bepush > 150) bepush = 150;
				// Random.Range(0,2) on ints yields 0 or 1, so the tilt is (-0.5)*40 = -20 or
				// 0.5*40 = 20.
				pain = (int)((-0.5f + Random.Range(0,2))*40.0f);
			if (spt_test_main.haveperk[27] == true) {
				spt_test_main.playerhp = spt_test_main.playerhp + 2;
				if (spt_test_main.playerhp > spt_test_main.playerhpmax) spt_test_main.playerhp = spt_test_main.playerhpmax;
			}
			if (spt_test_main.haveperk[26] == true) monetmulti = 2;
				break;
			case 5:
				hp = hp - damage;
				bepush = bepush + pushpower;
				if (bepush > 220) bepush = 220;
				// Type 5 flips the tilt on every hit and allows a larger push cap of 220.
				if (pain <= 0) pain = 20; else pain = -20;
				break;
		}
		// On the shelf the push is capped at 35, which keeps movecap at or below about 2.19.
		if (order == 9 && bepush > 35) bepush = 35;
		// A hungry dog that is hit is startled: it saves its order and enters the fear state.
		if (dogmood == 1) {
			temporder = order;
			changeorder(10);
		}
		// needreportdead makes the kill count, rewards and death effects run only on the first
		// fatal hit.
		if (hp <= 0 && needreportdead == true) {
			spt_test_main.thislevelkill = spt_test_main.thislevelkill + 1;
			if (imadog == false && imabat == false) {
				spt_test_main.needkill = spt_test_main.needkill - 1;
				needreportdead = false;
				order = 0;
				deathclock = 3.0f;
				// Example: zbmoney 10, roll 1.1, global 1 and monetmulti 2 add 22 money, truncated
				// to int.
				spt_test_main.playermoney = (int)(spt_test_main.playermoney + spt_test_main.zbmoney[mytype]*Random.Range(0.8f,1.2f)*spt_test_main.globalmoneymulti*monetmulti);
				// Hit boxes go off so the corpse stops taking hits while it plays out the 3 s
				// death timer.
				gameObject.transform.Find("headbox").active = false;
				gameObject.transform.Find("bodybox").active = false;
				if (havehelm == true) gameObject.transform.Find("helmbox").active = false;
				switch (damagetype) {
					case 1:
						spt_test_main.thislevelheadshot = spt_test_main.thislevelheadshot + 1;
						gameObject.transform.Find("touone").active = false;
						gameObject.transform.Find("toutwo").active = true;
						spt_test_main.callsp(2,gameObject.transform.Find("toutwo").position, new Vector3(gameObject.transform.localScale.x,0,0));  //blood

						// load in head meat
						deadmeat = Instantiate((Object)meatPond[0]) as GameObject;
						deadmeat.transform.position = gameObject.transform.position;
						float tempfloat = gameObject.transform.localScale.x;
						Vector3 tempscale = deadmeat.transform.localScale;
						tempscale.x = tempfloat;
						deadmeat.transform.localScale = tempscale;
						
						// ClampForever holds the last frame of the death clip until deathclock
						// destroys the object.
						gameObject.animation.wrapMode = WrapMode.ClampForever;
						gameObject.animation["dead2"].speed = 0.65f;
						gameObject.animation["dead2"].time = 0;
						gameObject.animation.Play("dead2");
						spt_test_main.soundplay(19,gameObject.transform.position); // zp_bullethead
						break;
					case 4:
						spt_test_main.callsp(8,gameObject.transform.position, new Vector3(gameObject.transform.localScale.x,0,0));  //blood3

						// load in body meat
						deadmeat = Instantiate((Object)meatPond[1]) as GameObject;
						deadmeat.transform.position = gameObject.transform.position;
						tempfloat = gameObject.transform.localScale.x;
						tempscale = deadmeat.transform.localScale;
						tempscale.x = tempfloat;
						deadmeat.transform.localScale = tempscale;
							
						// Destroy takes effect at the end of the frame, so the position read for
						// the sound on the next line is still valid.
						Destroy(gameObject);
						spt_test_main.soundplay(19,gameObject.transform.position); // zp_bullethead
						break;
					case 5:
						spt_test_main.callsp(8,gameObject.transform.position, new Vector3(gameObject.transform.localScale.x,0,0));  //blood3

						// load in body meat
						deadmeat = Instantiate((Object)meatPond[1]) as GameObject;
						deadmeat.transform.position = gameObject.transform.position;
						tempfloat = gameObject.transform.localScale.x;
						tempscale = deadmeat.transform.localScale;
						tempscale.x = tempfloat;
						deadmeat.transform.localScale = tempscale;
						
						Destroy(gameObject);
						spt_test_main.soundplay(19,gameObject.transform.position); // zp_bullethead
						break;
					default:
						gameObject.animation.wrapMode = WrapMode.ClampForever;
						gameObject.animation["dead"].speed = 0.65f;
						gameObject.animation["dead"].time = 0;
						gameObject.animation.Play("dead");
						spt_test_main.soundplay(mydeadsound,gameObject.transform.position);
						break;
				}
			} else {
				// Dogs and bats count every kill as a headshot and are removed at once with no
				// corpse.
				spt_test_main.thislevelheadshot = spt_test_main.thislevelheadshot + 1;
				needreportdead = false;
				spt_test_main.needkill = spt_test_main.needkill - 1;
				spt_test_main.playermoney = (int)(spt_test_main.playermoney + spt_test_main.zbmoney[mytype]*Random.Range(0.8f,1.2f)*spt_test_main.globalmoneymulti*monetmulti);
				spt_test_main.callsp(2,gameObject.transform.Find("Bone01/bodybox").position+new Vector3(0,0.1f,0), new Vector3(gameObject.transform.localScale.x,0,0));  //blood
				Destroy(gameObject);
				spt_test_main.soundplay(19,gameObject.transform.position); // zp_bullethead
			}
			if (damagetype == 5) {
				if (spt_test_main.haveperk[38] == true) {
					spt_test_main.guncurclip[7] = spt_test_main.guncurclip[7] + 1;
					int localmaxammo = 0;
					// Perk 37 raises the cap on clip slot 7 from 50 to 75 when a type 5 kill adds
					// a round.
					if (spt_test_main.haveperk[37] == true) localmaxammo = 75; else localmaxammo = 50;
					if (spt_test_main.guncurclip[7] > localmaxammo) spt_test_main.guncurclip[7] = localmaxammo;
				}
				if (spt_test_main.haveperk[39] == true) {
					spt_test_main.playerhp = spt_test_main.playerhp + 3;
					if (spt_test_main.playerhp > spt_test_main.playerhpmax) spt_test_main.playerhp = spt_test_main.playerhpmax;
				}
			}
		}
	}
	
	/// <summary>
	/// The saved push survives one state change only when keeppush is set; movecap is cleared
	/// regardless, so walk speed is not scaled by a stale push.
	/// </summary>
	public virtual void changeorder(int neworder) {
		if (keeppush == true) keeppush = false; else bepush = 0;
		movecap = 0;
		order = neworder;
		switch (order) {
			// Order 1 walks toward +x facing right and refreshes the cached door and entry x from
			// their objects, so later Update checks use current positions.
			case 1:
				movespeed = maxspeed;
				Vector3 tempscale = gameObject.transform.localScale;
				tempscale.x = -myscale;
				gameObject.transform.localScale = tempscale;
				gameObject.animation["walk"].speed = maxspeed*anispeed;
				gameObject.animation.wrapMode = WrapMode.Loop;
				gameObject.animation.Play("walk");
				backdoorx = backdoor.transform.position.x;
				backenterx = backenter.transform.position.x;
				break;
			case 2:
				movespeed = -maxspeed;
				tempscale = gameObject.transform.localScale;
				tempscale.x = myscale;
				gameObject.transform.localScale = tempscale;
				gameObject.animation["walk"].speed = maxspeed*anispeed;
				gameObject.animation.wrapMode = WrapMode.Loop;
				gameObject.animation.Play("walk");
				frontdoorx = frontdoor.transform.position.x;
				frontenterx = frontenter.transform.position.x;
				break;
			case 3:
				// Attack states stop moving; ClampForever holds the swing's last frame between
				// swings.
				movespeed = 0;
				gameObject.animation.wrapMode = WrapMode.ClampForever;
				break;
			case 4:
				movespeed = 0;
				gameObject.animation.wrapMode = WrapMode.ClampForever;
				break;
			case 5:
				gameObject.animation.wrapMode = WrapMode.Loop;
				gameObject.animation.Play("walk");
				// Chasing faces the player and sets the movement sign through changedir.
				changedir();
				break;
			case 6:
				movespeed = 0;
				gameObject.animation.wrapMode = WrapMode.ClampForever;
				break;
			case 7:
				movespeed = 0;
				gameObject.animation.wrapMode = WrapMode.Loop;
				gameObject.animation.Play("walk");
				changedirwhennotmove();
				// Hit boxes are hidden while climbing or falling and restored on landing in
				// Update.
				gameObject.transform.Find("headbox").active = false;
				gameObject.transform.Find("bodybox").active = false;
				break;
			case 8:
				movespeed = 0;
				realdropspeed = 0;
				gameObject.animation.wrapMode = WrapMode.Loop;
				// The fall reuses the attack clip on a loop.
				gameObject.animation.Play("attack");
				changedirwhennotmove();
				gameObject.transform.Find("headbox").active = false;
				gameObject.transform.Find("bodybox").active = false;
				break;
			case 9:
				gameObject.animation.wrapMode = WrapMode.Loop;
				gameObject.animation.Play("walk");
				changedir();
				break;
			case 10:
				movespeed = 0;
				// Fear switches the dog to its startled head and gives it 0.5 s before dogangry.
				dogmood = 2;
				changemood(dogmood);
				shocktime = 0.5f;
				break;
			case 11:
				movespeed = 0;
				// Sets a hold before the dog's first jump at the door.
				dogholdtime = 0.01f;
				gameObject.animation.wrapMode = WrapMode.ClampForever;
				break;
			case 12:
				movespeed = 0;
				dogholdtime = 0.01f;
				gameObject.animation.wrapMode = WrapMode.ClampForever;
				break;
		}
	}
	
	public virtual void pushme() {
		// Hands the enemy to spt_test_main.pushzb, then deactivates it and all children, which
		// also stops Update.
		spt_test_main.pushzb(gameObject);
		gameObject.SetActiveRecursively(false);	
	}
	
	public virtual void changedir() {
		// A tie in x faces right; the sign of movespeed follows facing so the chase moves toward
		// the player.
		if (mainplayer.transform.position.x >= gameObject.transform.position.x) {
			movespeed = maxspeed;
			Vector3 tempscale = gameObject.transform.localScale;
			tempscale.x = -myscale;
			gameObject.transform.localScale = tempscale;
		} else {
			movespeed = -maxspeed;
			Vector3 tempscale = gameObject.transform.localScale;
			tempscale.x = myscale;
			gameObject.transform.localScale = tempscale;
		}
		// The walk clip speed tracks maxspeed, so a faster enemy animates faster.
		gameObject.animation["walk"].speed = maxspeed*anispeed;
	}
	
	public virtual void changedirwhennotmove() {
		// Same facing rule as changedir, but movespeed is set to 0 so the enemy only turns.
		if (mainplayer.transform.position.x >= gameObject.transform.position.x) {
			movespeed = 0;
			Vector3 tempscale = gameObject.transform.localScale;
			tempscale.x = -myscale;
			gameObject.transform.localScale = tempscale;
		} else {
			movespeed = 0;
			Vector3 tempscale = gameObject.transform.localScale;
			tempscale.x = myscale;
			gameObject.transform.localScale = tempscale;
		}
	}
	
	public virtual void configscale() {
		// A pet copies its master's speed to keep pace; others roll 0.9 to 1.1 of the type speed
		// times the global multiplier.
		if (imapet == true) maxspeed = mymaster_spt.maxspeed; else maxspeed = (spt_test_main.zbspeed[mytype] * Random.Range(0.9f,1.1f)*spt_test_main.globalspeedmulti);
		// myscale takes whatever x scale the object has at this call and becomes the base for
		// every facing check.
		myscale = gameObject.transform.localScale.x;
	}
	
	public virtual void changemood(int moodtype) {
		// Shows one of the three head objects to match the mood.
		switch (moodtype) {
			case 1:
				gameObject.transform.Find("tou1").active = true;
				gameObject.transform.Find("tou2").active = false;
				gameObject.transform.Find("tou3").active = false;
				break;
			case 2:
				gameObject.transform.Find("tou1").active = false;
				gameObject.transform.Find("tou2").active = true;
				gameObject.transform.Find("tou3").active = false;
				spt_test_main.callsp(6, gameObject.transform.position+new Vector3(-0.2f*gameObject.transform.localScale.x, 0.6f, 0), Vector3.zero);
				break;
			case 3:
				gameObject.transform.Find("tou1").active = false;
				gameObject.transform.Find("tou2").active = false;
				gameObject.transform.Find("tou3").active = true;
				// Renames in three steps through "none" so the run clip takes the name walk,
				// because two states cannot hold one name at once; later Play("walk") calls then
				// play the run clip.
				gameObject.animation["walk"].name = "none";
				gameObject.animation["run"].name = "walk";
				gameObject.animation["none"].name = "run";
				gameObject.animation.Play("walk");
				// An angry dog runs at 2.7 to 3.3 times the base speed; the movement sign follows
				// the current walking direction.
				maxspeed = spt_test_main.zbspeed[mytype]*spt_test_main.globalspeedmulti*Random.Range(2.7f, 3.3f);
				if (order == 2) movespeed = -maxspeed; else movespeed = maxspeed;
				break;
		}
	}
	
	public virtual void dogangry() {
		// Sets mood 3, which applies the angry head, clip swap and speed through changemood.
		dogmood = 3;	
		changemood(dogmood);
	}
}
