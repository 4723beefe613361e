using System;
using Boo.Lang;
using UnityEngine;
using Random = UnityEngine.Random;


/// <summary>
/// Touch controls and on-screen display for one level. All layout rects are in a 480x320 design
/// space with the origin at the top left. IsInRect scales them to the real screen when testing a
/// touch.
/// </summary>
[System.Serializable]
public class spt_interface : MonoBehaviour
{
	public spt_test_main gamemain_spt;
	
	/// <summary>
	/// Set only by the static constructor. When true, Update reads the mouse as a single touch and
	/// skips the touch arrays.
	/// </summary>
	[NonSerialized]
	public static bool testonmac;
	
	public Rect LEFT_RECT;
	public Rect RIGHT_RECT;
	public Texture2D LEFT_ICON;
	public Texture2D RIGHT_ICON;
	public Texture2D SWAP_LEFT_ICON;
	public Texture2D SWAP_RIGHT_ICON;
	public bool pushleft;
	public bool pushright;
	public spt_dirbut leftbut_spt;
	public spt_dirbut rightbut_spt;
	public spt_dirbut pushbut_spt;
	public spt_swapdirbut swapleftbut_spt;
	public spt_swapdirbut swaprightbut_spt;
	public Vector2 starmove;
	public bool leftflash;
	public bool rightflash;
	public GameObject swapfirepanel;
	public GameObject swapfirestar;
	public Rect FIREPANEL_RECT;
	public bool leftswap;
	public bool rightswap;
	
	[NonSerialized]
	public static float canpush;
	
	public Texture2D CAN_PUSH;
	public Texture2D CANT_PUSH;
	public bool firelock;
	public Rect FIRE_RECT;
	public Texture2D FIRE_ICON;
	public Texture2D nonepic;
	public bool pausegame;
	public Rect PAUSE_RECT;
	public Texture2D PAUSE_SCREEN;
	public Rect QUIT_RECT;
	public Rect RESUME_RECT;
	public float temptimescale;
	public bool introscreen;
	public Rect INTRO_RECT;
	public GameObject mainplayer;
	public bool playerdirleft;
	
	[NonSerialized]
	public static float playerblockleft;
	
	[NonSerialized]
	public static float playerblockright;
	
	public Vector2 playeronscreen;
	public spt_aoe push_spt;
	public GameObject playergun;
	public GameObject playerguncur;
	public GameObject playergunbody;
	public GameObject chainsawblade;
	public Transform armpoint;
	public Vector2 armpointscreen;
	public Vector2 gundir;
	public Vector2 tempgundir;
	public Transform firepoint;
	public Transform firework;
	public float fwcount;
	public int guntype;
	public bool tapfire;
	public bool istaping;
	public Transform shellpos;
	public bool[] haveperk;
	public int[] clipmax;
	public int curgunindex;
	public float curreloadtime;
	public float reloadtime;
	public Vector2 touchPosition;
	public iPhoneTouchPhase touchphase;
	/// <summary>
	/// These arrays are indexed up to four, because touches are capped at five, so the inspector
	/// must size them to at least 5.
	/// </summary>
	public Vector2[] alltouchPosition;
	public iPhoneTouchPhase[] alltouchphase;
	public bool needcmd;
	public bool dirarrowon;
	public bool firstfire;
	public bool firedirchange;
	public int firedirlast;
	public RaycastHit[] hits;
	public bool thisgunsolid;
	public bool thisischainsaw;
	public int touchcount;
	public GameObject maincamera;
	public int camerapos;
	public Rect CAM_RECT;
	public spt_test_camera cam_spt;
	public bool touchs;
	public bool needdealfire;
	public float canfire;
	public float firerate;
	public GameObject newbt;
	public Vector2 newbtdir;
	public spt_bt newbt_spt;
	public GameObject newlei;
	public spt_grenade newlei_spt;
	public spt_aoe chainsaw_spt;
	public int movingdir;
	public int firingdir;
	public Vector2 playerscreen;
	public int lastmoving;
	public int lastfiring;
	public bool changemoving;
	public bool changefiring;
	public float houseleft;
	public float houseright;
	public Texture2D[] WP_ICON;
	public Texture2D[] WP_GLOW_ICON;
	public Rect[] WP_RECT;
	public GUITexture[] WP_TEXTURE;
	public Rect WPS_RECT;
	public Texture2D MENU_ICON;
	public Rect MENU_RECT;
	public Rect MONEY_RECT;
	public GUIStyle MONEY_STYLE;
	public int fakemoney;
	public Rect TWINDIRBAR_RECT;
	public Rect LIFEBAR_RECT;
	public Texture2D ZBCOUNT_ICON;
	public Rect ZBCOUNT_RECT;
	public Rect ZBCOUNTNUM_RECT;
	public GUIStyle ZBCOUNTNUM_STYLE;
	public GUITexture LIFEBAR;
	public Rect WAVENUM_RECT;
	public Texture2D[] WAVENUM_ICON;
	public int wavenum;
	public Rect WAVETYPE_RECT;
	public Texture2D[] WAVETYPE_ICON;
	public int wavetype;
	public float waveinfotime;
	public GUIText moneycounter;
	public bool swap_control;
	public int tempFlagInt;
	/// <summary>
	/// Design resolution, set in the constructor. Every scale factor in this class is Screen size
	/// divided by these values.
	/// </summary>
	public float iphone_w;
	public float iphone_h;
	public Rect rect;
	
	/// <summary>
	/// Rescales the hand-placed GUITextures from the 480x320 layout to the real screen. For each
	/// one it moves x and y back by half the extra size, then multiplies width and height. This
	/// keeps each element's centre where it was.
	/// </summary>
	public virtual void Start()
	{
		float kc = GameObject.Find("lifebar").guiTexture.pixelInset.x;
		Rect dd = GameObject.Find("lifebar").guiTexture.pixelInset;
		float c;
		
		// Example: Screen.width 960 gives a factor of 2. For an inset at x=100 with width 84, x
		// becomes 100 - 84*(2-1)/2 = 58. Width then becomes 168, so the centre stays at 142. The
		// offset must be taken from the unscaled width, so x and y must be set before width and
		// height.
		c = kc - (dd.width * (Screen.width / iphone_w - 1) / 2);
		Rect d;
		float de;
		
		d = GameObject.Find("lifebar").guiTexture.pixelInset;
		de = c;
		
		d.x = de;
		Rect df;
		
		df = d;
		GameObject.Find("lifebar").guiTexture.pixelInset = df;
		
		float ki = GameObject.Find("lifebar").guiTexture.pixelInset.y;
		Rect dh = GameObject.Find("lifebar").guiTexture.pixelInset;
		float e;
		
		e = ki - (dh.height * (Screen.height / iphone_h - 1) / 2);
		Rect f;
		float di;
		
		f = GameObject.Find("lifebar").guiTexture.pixelInset;
		di = e;
		
		f.y = di;
		Rect dj;
		
		dj = f;
		GameObject.Find("lifebar").guiTexture.pixelInset = dj;
		
		float g;
		
		g = GameObject.Find("lifebar").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect h;
		float dl;
		
		h = GameObject.Find("lifebar").guiTexture.pixelInset;
		dl = g;
		
		h.width = dl;
		Rect dm;
		
		dm = h;
		GameObject.Find("lifebar").guiTexture.pixelInset = dm;
		
		float i;
		
		i = GameObject.Find("lifebar").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect j;
		float @do;
		
		j = GameObject.Find("lifebar").guiTexture.pixelInset;
		@do = i;
		
		j.height = @do;
		Rect dp;
		
		dp = j;
		GameObject.Find("lifebar").guiTexture.pixelInset = dp;
		
		float ky = GameObject.Find("swap_firepanel").guiTexture.pixelInset.x;
		
		float k = ky - (GameObject.Find("swap_firepanel").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect l;
		float ds;
		
		l = GameObject.Find("swap_firepanel").guiTexture.pixelInset;
		ds = k;
		
		l.x = ds;
		Rect dt;
		
		dt = l;
		GameObject.Find("swap_firepanel").guiTexture.pixelInset = dt;
		
		float le = GameObject.Find("swap_firepanel").guiTexture.pixelInset.y;
		
		float m = le - (GameObject.Find("swap_firepanel").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect n;
		float dw;
		
		n = GameObject.Find("swap_firepanel").guiTexture.pixelInset;
		dw = m;
		
		n.y = dw;
		Rect dx;
		
		dx = n;
		GameObject.Find("swap_firepanel").guiTexture.pixelInset = dx;
		
		float o = GameObject.Find("swap_firepanel").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect p;
		float dz;
		
		p = GameObject.Find("swap_firepanel").guiTexture.pixelInset;
		dz = o;
		
		p.width = dz;
		Rect ea;
		
		ea = p;
		GameObject.Find("swap_firepanel").guiTexture.pixelInset = ea;
		
		float q = GameObject.Find("swap_firepanel").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect r;
		float ec;
		
		r = GameObject.Find("swap_firepanel").guiTexture.pixelInset;
		ec = q;
		
		r.height = ec;
		Rect ed;
		
		ed = r;
		GameObject.Find("swap_firepanel").guiTexture.pixelInset = ed;
		
		float lu = GameObject.Find("swap_firestar").guiTexture.pixelInset.x;
		
		float s = lu - (GameObject.Find("swap_firestar").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect t;
		float eg;
		
		t = GameObject.Find("swap_firestar").guiTexture.pixelInset;
		eg = s;
		
		t.x = eg;
		Rect eh;
		
		eh = t;
		GameObject.Find("swap_firestar").guiTexture.pixelInset = eh;
		
		float ma = GameObject.Find("swap_firestar").guiTexture.pixelInset.y;
		
		float u = ma - (GameObject.Find("swap_firestar").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect v;
		float ek;
		
		v = GameObject.Find("swap_firestar").guiTexture.pixelInset;
		ek = u;
		
		v.y = ek;
		Rect el;
		
		el = v;
		GameObject.Find("swap_firestar").guiTexture.pixelInset = el;
		
		float w = GameObject.Find("swap_firestar").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect x;
		float en;
		
		x = GameObject.Find("swap_firestar").guiTexture.pixelInset;
		en = w;
		
		x.width = en;
		Rect eo;
		
		eo = x;
		GameObject.Find("swap_firestar").guiTexture.pixelInset = eo;
		
		float y = GameObject.Find("swap_firestar").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect z;
		float eq;
		
		z = GameObject.Find("swap_firestar").guiTexture.pixelInset;
		eq = y;
		
		z.height = eq;
		Rect er;
		
		er = z;
		GameObject.Find("swap_firestar").guiTexture.pixelInset = er;
		
		float mq = GameObject.Find("swap_leftarrow").guiTexture.pixelInset.x;
		
		float aa = mq - (GameObject.Find("swap_leftarrow").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect ab;
		float eu;
		
		ab = GameObject.Find("swap_leftarrow").guiTexture.pixelInset;
		eu = aa;
		
		ab.x = eu;
		Rect ev;
		
		ev = ab;
		GameObject.Find("swap_leftarrow").guiTexture.pixelInset = ev;
		
		float mw = GameObject.Find("swap_leftarrow").guiTexture.pixelInset.y;
		
		float ac = mw - (GameObject.Find("swap_leftarrow").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect ad;
		float ey;
		
		ad = GameObject.Find("swap_leftarrow").guiTexture.pixelInset;
		ey = ac;
		
		ad.y = ey;
		Rect ez;
		
		ez = ad;
		GameObject.Find("swap_leftarrow").guiTexture.pixelInset = ez;
		
		float ae = GameObject.Find("swap_leftarrow").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect af;
		float fb;
		
		af = GameObject.Find("swap_leftarrow").guiTexture.pixelInset;
		fb = ae;
		
		af.width = fb;
		Rect fc;
		
		fc = af;
		GameObject.Find("swap_leftarrow").guiTexture.pixelInset = fc;
		
		float ag = GameObject.Find("swap_leftarrow").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect ah;
		float fe;
		
		ah = GameObject.Find("swap_leftarrow").guiTexture.pixelInset;
		fe = ag;
		
		ah.height = fe;
		Rect ff;
		
		ff = ah;
		GameObject.Find("swap_leftarrow").guiTexture.pixelInset = ff;
		
		float nm = GameObject.Find("swap_rightarrow").guiTexture.pixelInset.x;
		
		float ai = nm - (GameObject.Find("swap_rightarrow").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect aj;
		float fi;
		
		aj = GameObject.Find("swap_rightarrow").guiTexture.pixelInset;
		fi = ai;
		
		aj.x = fi;
		Rect fj;
		
		fj = aj;
		GameObject.Find("swap_rightarrow").guiTexture.pixelInset = fj;
		
		float ns = GameObject.Find("swap_rightarrow").guiTexture.pixelInset.y;
		
		float ak = ns - (GameObject.Find("swap_rightarrow").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect al;
		float fm;
		
		al = GameObject.Find("swap_rightarrow").guiTexture.pixelInset;
		fm = ak;
		
		al.y = fm;
		Rect fn;
		
		fn = al;
		GameObject.Find("swap_rightarrow").guiTexture.pixelInset = fn;
		
		float am = GameObject.Find("swap_rightarrow").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect an;
		float fp;
		
		an = GameObject.Find("swap_rightarrow").guiTexture.pixelInset;
		fp = am;
		
		an.width = fp;
		Rect fq;
		
		fq = an;
		GameObject.Find("swap_rightarrow").guiTexture.pixelInset = fq;
		
		float ao = GameObject.Find("swap_rightarrow").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect ap;
		float fs;
		
		ap = GameObject.Find("swap_rightarrow").guiTexture.pixelInset;
		fs = ao;
		
		ap.height = fs;
		Rect ft;
		
		ft = ap;
		GameObject.Find("swap_rightarrow").guiTexture.pixelInset = ft;
		
		float oi = GameObject.Find("ui-menu 2").guiTexture.pixelInset.x;
		
		float aq = oi - (GameObject.Find("ui-menu 2").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect ar;
		float fw;
		
		ar = GameObject.Find("ui-menu 2").guiTexture.pixelInset;
		fw = aq;
		
		ar.x = fw;
		Rect fx;
		
		fx = ar;
		GameObject.Find("ui-menu 2").guiTexture.pixelInset = fx;
		
		float oo = GameObject.Find("ui-menu 2").guiTexture.pixelInset.y;
		
		float @as = oo - (GameObject.Find("ui-menu 2").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect at;
		float ga;
		
		at = GameObject.Find("ui-menu 2").guiTexture.pixelInset;
		ga = @as;
		
		at.y = ga;
		Rect gb;
		
		gb = at;
		GameObject.Find("ui-menu 2").guiTexture.pixelInset = gb;
		
		float au = GameObject.Find("ui-menu 2").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect av;
		float gd;
		
		av = GameObject.Find("ui-menu 2").guiTexture.pixelInset;
		gd = au;
		
		av.width = gd;
		Rect ge;
		
		ge = av;
		GameObject.Find("ui-menu 2").guiTexture.pixelInset = ge;
		
		float aw = GameObject.Find("ui-menu 2").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect ax;
		float gg;
		
		ax = GameObject.Find("ui-menu 2").guiTexture.pixelInset;
		gg = aw;
		
		ax.height = gg;
		Rect gh;
		
		gh = ax;
		GameObject.Find("ui-menu 2").guiTexture.pixelInset = gh;
		
		float pe = GameObject.Find("E-EYE").guiTexture.pixelInset.x;
		
		float ay = pe - (GameObject.Find("E-EYE").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect az;
		float gk;
		
		az = GameObject.Find("E-EYE").guiTexture.pixelInset;
		gk = ay;
		
		az.x = gk;
		Rect gl;
		
		gl = az;
		GameObject.Find("E-EYE").guiTexture.pixelInset = gl;
		
		float pk = GameObject.Find("E-EYE").guiTexture.pixelInset.y;
		
		float ba = pk - (GameObject.Find("E-EYE").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect bb;
		float go;
		
		bb = GameObject.Find("E-EYE").guiTexture.pixelInset;
		go = ba;
		
		bb.y = go;
		Rect gp;
		
		gp = bb;
		GameObject.Find("E-EYE").guiTexture.pixelInset = gp;
		
		float bc = GameObject.Find("E-EYE").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect bd;
		float gr;
		
		bd = GameObject.Find("E-EYE").guiTexture.pixelInset;
		gr = bc;
		
		bd.width = gr;
		Rect gs;
		
		gs = bd;
		GameObject.Find("E-EYE").guiTexture.pixelInset = gs;
		
		float be = GameObject.Find("E-EYE").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect bf;
		float gu;
		
		bf = GameObject.Find("E-EYE").guiTexture.pixelInset;
		gu = be;
		
		bf.height = gu;
		Rect gv;
		
		gv = bf;
		GameObject.Find("E-EYE").guiTexture.pixelInset = gv;
		
		float qa = GameObject.Find("E-EYE halo").guiTexture.pixelInset.x;
		
		float bg = qa - (GameObject.Find("E-EYE halo").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect bh;
		float gy;
		
		bh = GameObject.Find("E-EYE halo").guiTexture.pixelInset;
		gy = bg;
		
		bh.x = gy;
		Rect gz;
		
		gz = bh;
		GameObject.Find("E-EYE halo").guiTexture.pixelInset = gz;
		
		float qg = GameObject.Find("E-EYE halo").guiTexture.pixelInset.y;
		
		float bi = qg - (GameObject.Find("E-EYE halo").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect bj;
		float hc;
		
		bj = GameObject.Find("E-EYE halo").guiTexture.pixelInset;
		hc = bi;
		
		bj.y = hc;
		Rect hd;
		
		hd = bj;
		GameObject.Find("E-EYE halo").guiTexture.pixelInset = hd;
		
		float bk = GameObject.Find("E-EYE halo").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect bl;
		float hf;
		
		bl = GameObject.Find("E-EYE halo").guiTexture.pixelInset;
		hf = bk;
		
		bl.width = hf;
		Rect hg;
		
		hg = bl;
		GameObject.Find("E-EYE halo").guiTexture.pixelInset = hg;
		
		float bm = GameObject.Find("E-EYE halo").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect bn;
		float hi;
		
		bn = GameObject.Find("E-EYE halo").guiTexture.pixelInset;
		hi = bm;
		
		bn.height = hi;
		Rect hj;
		
		hj = bn;
		GameObject.Find("E-EYE halo").guiTexture.pixelInset = hj;
		
		float qw = GameObject.Find("fromeast").guiTexture.pixelInset.x;
		
		float bo = qw - (GameObject.Find("fromeast").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect bp;
		float hm;
		
		bp = GameObject.Find("fromeast").guiTexture.pixelInset;
		hm = bo;
		
		bp.x = hm;
		Rect hn;
		
		hn = bp;
		GameObject.Find("fromeast").guiTexture.pixelInset = hn;
		
		float rc = GameObject.Find("fromeast").guiTexture.pixelInset.y;
		
		float bq = rc - (GameObject.Find("fromeast").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect br;
		float hq;
		
		br = GameObject.Find("fromeast").guiTexture.pixelInset;
		hq = bq;
		
		br.y = hq;
		Rect hr;
		
		hr = br;
		GameObject.Find("fromeast").guiTexture.pixelInset = hr;
		
		float bs = GameObject.Find("fromeast").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect bt;
		float ht;
		
		bt = GameObject.Find("fromeast").guiTexture.pixelInset;
		ht = bs;
		
		bt.width = ht;
		Rect hu;
		
		hu = bt;
		GameObject.Find("fromeast").guiTexture.pixelInset = hu;
		
		float bu = GameObject.Find("fromeast").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect bv;
		float hw;
		
		bv = GameObject.Find("fromeast").guiTexture.pixelInset;
		hw = bu;
		
		bv.height = hw;
		Rect hx;
		
		hx = bv;
		GameObject.Find("fromeast").guiTexture.pixelInset = hx;
		
		float rs = GameObject.Find("fromwest").guiTexture.pixelInset.x;
		
		float bw = rs - (GameObject.Find("fromwest").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect bx;
		float ia;
		
		bx = GameObject.Find("fromwest").guiTexture.pixelInset;
		ia = bw;
		
		bx.x = ia;
		Rect ib;
		
		ib = bx;
		GameObject.Find("fromwest").guiTexture.pixelInset = ib;
		
		float ry = GameObject.Find("fromwest").guiTexture.pixelInset.y;
		
		float by = ry - (GameObject.Find("fromwest").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect bz;
		float ie;
		
		bz = GameObject.Find("fromwest").guiTexture.pixelInset;
		ie = by;
		
		bz.y = ie;
		Rect @if;
		
		@if = bz;
		GameObject.Find("fromwest").guiTexture.pixelInset = @if;
		
		float ca = GameObject.Find("fromwest").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect cb;
		float ih;
		
		cb = GameObject.Find("fromwest").guiTexture.pixelInset;
		ih = ca;
		
		cb.width = ih;
		Rect ii;
		
		ii = cb;
		GameObject.Find("fromwest").guiTexture.pixelInset = ii;
		
		float cc = GameObject.Find("fromwest").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect cd;
		float ik;
		
		cd = GameObject.Find("fromwest").guiTexture.pixelInset;
		ik = cc;
		
		cd.height = ik;
		Rect il;
		
		il = cd;
		GameObject.Find("fromwest").guiTexture.pixelInset = il;
		
		float so = GameObject.Find("gunicon1").guiTexture.pixelInset.x;
		
		float ce = so - (GameObject.Find("gunicon1").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect cf;
		float io;
		
		cf = GameObject.Find("gunicon1").guiTexture.pixelInset;
		io = ce;
		
		cf.x = io;
		Rect ip;
		
		ip = cf;
		GameObject.Find("gunicon1").guiTexture.pixelInset = ip;
		
		float su = GameObject.Find("gunicon1").guiTexture.pixelInset.y;
		
		float cg = su - (GameObject.Find("gunicon1").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect ch;
		float @is;
		
		ch = GameObject.Find("gunicon1").guiTexture.pixelInset;
		@is = cg;
		
		ch.y = @is;
		Rect it;
		
		it = ch;
		GameObject.Find("gunicon1").guiTexture.pixelInset = it;
		
		float ci = GameObject.Find("gunicon1").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect cj;
		float iv;
		
		cj = GameObject.Find("gunicon1").guiTexture.pixelInset;
		iv = ci;
		
		cj.width = iv;
		Rect iw;
		
		iw = cj;
		GameObject.Find("gunicon1").guiTexture.pixelInset = iw;
		
		float ck = GameObject.Find("gunicon1").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect cl;
		float iy;
		
		cl = GameObject.Find("gunicon1").guiTexture.pixelInset;
		iy = ck;
		
		cl.height = iy;
		Rect iz;
		
		iz = cl;
		GameObject.Find("gunicon1").guiTexture.pixelInset = iz;
		
		float tk = GameObject.Find("gunicon2").guiTexture.pixelInset.x;
		
		float cm = tk - (GameObject.Find("gunicon2").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect cn;
		float jc;
		
		cn = GameObject.Find("gunicon2").guiTexture.pixelInset;
		jc = cm;
		
		cn.x = jc;
		Rect jd;
		
		jd = cn;
		GameObject.Find("gunicon2").guiTexture.pixelInset = jd;
		
		float tq = GameObject.Find("gunicon2").guiTexture.pixelInset.y;
		
		float co = tq - (GameObject.Find("gunicon2").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect cp;
		float jg;
		
		cp = GameObject.Find("gunicon2").guiTexture.pixelInset;
		jg = co;
		
		cp.y = jg;
		Rect jh;
		
		jh = cp;
		GameObject.Find("gunicon2").guiTexture.pixelInset = jh;
		
		float cq = GameObject.Find("gunicon2").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect cr;
		float jj;
		
		cr = GameObject.Find("gunicon2").guiTexture.pixelInset;
		jj = cq;
		
		cr.width = jj;
		Rect jk;
		
		jk = cr;
		GameObject.Find("gunicon2").guiTexture.pixelInset = jk;
		
		float cs = GameObject.Find("gunicon2").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect ct;
		float jm;
		
		ct = GameObject.Find("gunicon2").guiTexture.pixelInset;
		jm = cs;
		
		ct.height = jm;
		Rect jn;
		
		jn = ct;
		GameObject.Find("gunicon2").guiTexture.pixelInset = jn;
		
		float ug = GameObject.Find("gunicon3").guiTexture.pixelInset.x;
		
		float cu = ug - (GameObject.Find("gunicon3").guiTexture.pixelInset.width * (Screen.width / iphone_w - 1) / 2);
		Rect cv;
		float jq;
		
		cv = GameObject.Find("gunicon3").guiTexture.pixelInset;
		jq = cu;
		
		cv.x = jq;
		Rect jr;
		
		jr = cv;
		GameObject.Find("gunicon3").guiTexture.pixelInset = jr;
		
		float um = GameObject.Find("gunicon3").guiTexture.pixelInset.y;
		
		float cw = um - (GameObject.Find("gunicon3").guiTexture.pixelInset.height * (Screen.height / iphone_h - 1) / 2);
		Rect cx;
		float ju;
		
		cx = GameObject.Find("gunicon3").guiTexture.pixelInset;
		ju = cw;
		
		cx.y = ju;
		Rect jv;
		
		jv = cx;
		GameObject.Find("gunicon3").guiTexture.pixelInset = jv;
		
		float cy = GameObject.Find("gunicon3").guiTexture.pixelInset.width * (Screen.width / iphone_w);
		Rect cz;
		float jx;
		
		cz = GameObject.Find("gunicon3").guiTexture.pixelInset;
		jx = cy;
		
		cz.width = jx;
		Rect jy;
		
		jy = cz;
		GameObject.Find("gunicon3").guiTexture.pixelInset = jy;
		
		float da = GameObject.Find("gunicon3").guiTexture.pixelInset.height * (Screen.height / iphone_h);
		Rect db;
		float ka;
		
		db = GameObject.Find("gunicon3").guiTexture.pixelInset;
		ka = da;
		
		db.height = ka;
		Rect kb;
		
		kb = db;
		GameObject.Find("gunicon3").guiTexture.pixelInset = kb;
		
		// tempFlagInt is set to 0 just before this test, so the block always runs once per Start.
		tempFlagInt = 0;
		if (tempFlagInt == 0)
		{
			// Calls callsp once for each id 1 to 13, with the same position and the player's
			// scale.
			spt_test_main.callsp(1, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(2, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(3, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(4, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(5, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(6, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(7, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(8, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(9, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(10, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(11, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(12, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			spt_test_main.callsp(13, new Vector3(1, 1, 13), mainplayer.transform.localScale);
			tempFlagInt++;
		}
		// A new level always starts with the push ready.
		canpush = 0;
		// PlayerPrefs returns 0 when the key is missing, so the default is the split arrow layout.
		if (PlayerPrefs.GetInt("swapcontrol") == 1)
		{
			swap_control = true;
		}
		else
		{
			swap_control = false;
		}
		// Arrow layout: one arrow in each bottom corner. The other layout puts both arrows at the
		// bottom left and a fire panel on the right.
		if (!swap_control)
		{
			TWINDIRBAR_RECT = new Rect(0, iphone_h - 70, iphone_w, 70);
			LEFT_RECT = new Rect(0, iphone_h - 80, 80, 80);
			RIGHT_RECT = new Rect(iphone_w - 80, iphone_h - 80, 80, 80);
			dirarrowon = true;
		}
		else
		{
			LEFT_RECT = new Rect(0, iphone_h - 80, 80, 80);
			RIGHT_RECT = new Rect(80, iphone_h - 80, 80, 80);
			FIREPANEL_RECT = new Rect(320, 170, 160, 160);
		}
		INTRO_RECT = new Rect(iphone_w - 100, iphone_h - 80, 100, 80);
		FIRE_RECT = new Rect(iphone_w / 2 - 64, iphone_h - 64, 128, 48);
		// The pause overlay covers the real screen in raw pixels, not design units.
		PAUSE_RECT = new Rect(0, 0, Screen.width, Screen.height);
		QUIT_RECT = new Rect(160, 246, 166, 21);
		RESUME_RECT = new Rect(145, 188, 196, 20);
		lastmoving = 0;
		lastfiring = 0;
		// These objects are looked up by name, so renaming them in the scene breaks Start.
		leftbut_spt = (spt_dirbut) GameObject.Find("leftarrow").GetComponent(typeof(spt_dirbut));
		rightbut_spt = (spt_dirbut) GameObject.Find("rightarrow").GetComponent(typeof(spt_dirbut));
		pushbut_spt = (spt_dirbut) GameObject.Find("pushbut").GetComponent(typeof(spt_dirbut));
		push_spt = (spt_aoe) mainplayer.transform.Find("push").gameObject.GetComponent(typeof(spt_aoe));
		swapleftbut_spt = (spt_swapdirbut) GameObject.Find("swap_leftarrow").GetComponent(typeof(spt_swapdirbut));
		swaprightbut_spt = (spt_swapdirbut) GameObject.Find("swap_rightarrow").GetComponent(typeof(spt_swapdirbut));
		swapfirepanel = GameObject.Find("swap_firepanel");
		swapfirestar = GameObject.Find("swap_firestar");
		// Only the control set for the chosen layout stays active.
		if (swap_control)
		{
			leftbut_spt.gameObject.active = false;
			rightbut_spt.gameObject.active = false;
		}
		else
		{
			swapleftbut_spt.gameObject.active = false;
			swaprightbut_spt.gameObject.active = false;
			swapfirepanel.active = false;
			swapfirestar.active = false;
		}
		firerate = 1;
		canfire = 0;
		// Firing stays locked until dealcontrol sees a touch begin or end, so a touch still held
		// from the previous screen does not fire.
		firelock = true;
		fwcount = 0;
		// guntype is set before any gun is equipped. Later code checks guntype 6 before changegun
		// replaces it.
		guntype = 6;
		haveperk = spt_test_main.haveperk;
		camerapos = 0;
		// Starts the camera in follow mode 0, with the arrows shown.
		reposcam(0);
		WP_RECT[0] = new Rect(154, 0, 94, 45);
		WP_RECT[1] = new Rect(242, 0, 94, 45);
		WP_RECT[2] = new Rect(330, 0, 94, 45);
		WPS_RECT = new Rect(154, 0, 264, 45);
		WP_TEXTURE[0] = GameObject.Find("gunicon1").guiTexture;
		WP_TEXTURE[0].texture = WP_ICON[spt_test_main.gunslot[0]];
		WP_TEXTURE[1] = GameObject.Find("gunicon2").guiTexture;
		WP_TEXTURE[1].texture = WP_ICON[spt_test_main.gunslot[1]];
		WP_TEXTURE[2] = GameObject.Find("gunicon3").guiTexture;
		WP_TEXTURE[2].texture = WP_ICON[spt_test_main.gunslot[2]];
		MENU_RECT = new Rect(442, 0, 38, 46);
		MONEY_RECT = new Rect(15, 25, 100, 60);
		ZBCOUNT_RECT = new Rect(375, 15, 103, 71);
		LIFEBAR_RECT = new Rect(379, 73, 95, 10);
		ZBCOUNTNUM_RECT = new Rect(430, 10, 100, 50);
		fakemoney = spt_test_main.playermoney;
		WAVENUM_RECT = new Rect(iphone_w*0.25f, iphone_h*0.25f, iphone_w*0.5f, iphone_h*0.3f);
		WAVETYPE_RECT = new Rect(iphone_w*0.25f, iphone_h*0.6f, iphone_w*0.5f, iphone_h*0.15f);
		moneycounter = GameObject.Find("moneycounter").guiText;
		LIFEBAR = GameObject.Find("lifebar").guiTexture;
		// Perks raise magazine sizes. These run before the fill below, so the first clip already
		// uses the larger size.
		if (haveperk[1] == true)
		{
			clipmax[1] = 12;
		}
		if (haveperk[7] == true)
		{
			clipmax[2] = 48;
		}
		if (haveperk[13] == true)
		{
			clipmax[3] = 50;
		}
		if (haveperk[19] == true)
		{
			clipmax[4] = 15;
		}
		if (haveperk[31] == true)
		{
			clipmax[6] = 12;
		}
		// Fills the clip of every equipped gun. curgunindex is set first so that updateguninfo
		// updates the right slot.
		for (int b = 0; b < 3; b++)
		{
			if (spt_test_main.gunslot[b] != 0)
			{
				curgunindex = b;
				reloadgun(spt_test_main.gunslot[b]);
			}
		}
		// Equips the first non-empty slot. If all three slots are empty, slot 0 is highlighted and
		// gun type 1 is equipped.
		if (spt_test_main.gunslot[0] != 0)
		{
			glowgun(0);
			curgunindex = 0;
			changegun(spt_test_main.gunslot[0]);
		}
		else if (spt_test_main.gunslot[1] != 0)
		{
			glowgun(1);
			curgunindex = 1;
			changegun(spt_test_main.gunslot[1]);
		}
		else if (spt_test_main.gunslot[2] != 0)
		{
			glowgun(2);
			curgunindex = 2;
			changegun(spt_test_main.gunslot[2]);
		}
		else
		{
			glowgun(0);
			curgunindex = 0;
			changegun(1);
		}
	}
	
	/// <summary>
	/// Takes a snapshot of up to five touches for Update to read. FixedUpdate does not run while
	/// Time.timeScale is 0, so Update reads the touches itself during pause and intro.
	/// </summary>
	public virtual void FixedUpdate()
	{
		touchcount = iPhoneInput.touchCount;
		if (touchcount > 5)
		{
			touchcount = 5;
		}
		for (int a = 0; a < touchcount; a++)
		{
			alltouchPosition[a] = iPhoneInput.GetTouch(a).position;
			alltouchphase[a] = iPhoneInput.GetTouch(a).phase;
		}
	}
	
	public virtual void Update()
	{
		// These are per-frame results. They are cleared here and set again by dealcontrol for each
		// touch.
		pushleft = false;
		pushright = false;
		needdealfire = false;
		movingdir = 0;
		firingdir = 0;
		if (canfire > 0)
		{
			canfire -= Time.deltaTime;
		}
		if (canpush > 0)
		{
			canpush -= Time.deltaTime;
			if (canpush <= 0)
			{
				// The push icon is only restored in camera modes 0 and 1. In modes 2 and 3 the
				// button shows nonepic.
				if (camerapos == 0 || camerapos == 1)
				{
					pushbut_spt.change(CAN_PUSH);
				}
			}
		}
		// Moves the shown money halfway toward the real value each frame, then snaps once it is
		// within 2. Example: 0 to 100 goes 50, 75, 87, 93, 96, 98, then 100. A drop in money snaps
		// at once.
		if (fakemoney != spt_test_main.playermoney)
		{
			if (fakemoney >= spt_test_main.playermoney - 2)
			{
				fakemoney = spt_test_main.playermoney;
			}
			else
			{
				fakemoney = (fakemoney + spt_test_main.playermoney) / 2;
			}
		}
		// The reload finishes on the frame the timer drops below zero. Most guns then refill the
		// whole clip, but the shotgun loads one shell, and reloadshotgun may start the next.
		if (curreloadtime > 0)
		{
			curreloadtime -= Time.deltaTime;
			if (curreloadtime < 0)
			{
				reloadfin();
				if (guntype != 6)
				{
					reloadgun(guntype);
				}
				else
				{
					reloadshotgun();
				}
			}
		}
		// In the swap layout the arrows flash only while a touch is on them this frame, so both
		// flags are cleared before touches are read.
		if (swap_control)
		{
			leftflash = false;
			rightflash = false;
		}
		if (testonmac)
		{
			firstfire = true;
			touchPosition = ((Vector2) Input.mousePosition);
			dealcontrol();
		}
		else
		{
			touchcount = iPhoneInput.touchCount;
			// Only the first touch that reaches the aiming step in dealcontrol this frame sets the
			// aim.
			firstfire = true;
			if (touchcount > 5)
			{
				touchcount = 5;
			}
			if (touchcount > 0)
			{
				for (int a = 0; a < touchcount; a++)
				{
					// FixedUpdate's snapshot is stale or repeated on a frame where it did not run
					// once (never at timeScale 0), so the touches are read again here.
					if (a == 0)
					{
						for (int b = 0; b < touchcount; b++)
						{
							alltouchPosition[b] = iPhoneInput.GetTouch(b).position;
							alltouchphase[b] = iPhoneInput.GetTouch(b).phase;
						}
					}
					touchPosition = alltouchPosition[a];
					touchphase = alltouchphase[a];
					dealcontrol();
				}
			}
		}
		if (swap_control)
		{
			swapleftbut_spt.flashing = leftflash;
			swaprightbut_spt.flashing = rightflash;
		}
		// Compares this frame's direction with the last one. Facing and animation are changed only
		// on the frame the direction changes.
		if (lastmoving == movingdir)
		{
			changemoving = false;
		}
		else
		{
			changemoving = true;
			lastmoving = movingdir;
		}
		if (lastfiring == firingdir)
		{
			changefiring = false;
		}
		else
		{
			changefiring = true;
			lastfiring = firingdir;
		}
		// Facing follows the aim: 1 faces scale x +1, and 2 faces -1.
		if (changefiring)
		{
			if (firingdir == 1)
			{
				int a = 1;
				Vector3 b = mainplayer.transform.localScale;
				b.x = a;
				mainplayer.transform.localScale = b;
			}
			else
			{
				if (firingdir == 2)
				{
					int c = -1;
					Vector3 d = mainplayer.transform.localScale;
					d.x = c;
					mainplayer.transform.localScale = d;
				}
			}
		}
		if (changemoving)
		{
			if (movingdir == 0)
			{
				mainplayer.animation.Play("idle");
			}
			else
			{
				if (movingdir != 0)
				{
					mainplayer.animation.Play("walk");
					// With no aim, the body turns to face the walking direction and the gun is
					// turned to match.
					if (firingdir == 0)
					{
						if (movingdir != firingdir)
						{
							reposgun();
						}
						if (movingdir == 1)
						{
							int e = 1;
							Vector3 f = mainplayer.transform.localScale;
							f.x = e;
							mainplayer.transform.localScale = f;
							mainplayer.animation["walk"].speed = 1.5f;
						}
						else
						{
							if (movingdir == 2)
							{
								int g = -1;
								Vector3 h = mainplayer.transform.localScale;
								h.x = g;
								mainplayer.transform.localScale = h;
								mainplayer.animation["walk"].speed = 1.5f;
							}
						}
					}
					else
					{
						// While aiming, walking away from the aim plays the walk animation
						// backwards.
						if (movingdir == firingdir)
						{
							mainplayer.animation["walk"].speed = 1.5f;
						}
						else
						{
							mainplayer.animation["walk"].speed = -1.5f;
						}
					}
				}
			}
		}
		// Fires at most once per frame, after all touches are handled, using the aim from the
		// first aiming touch.
		if (needdealfire && !firelock)
		{
			needdealfire = false;
			dealfire();
		}
	}
	
	public virtual void OnGUI()
	{
		moneycounter.text = "$" + fakemoney;
		// The life bar width is 84 design units scaled to the screen, times the hp fraction.
		// Example: on a 480-wide screen with hp 30 of 120, the width is 84 * 1 * 0.25 = 21.
		float a = 84 * Screen.width / iphone_w * ((float) spt_test_main.playerhp) / ((float) spt_test_main.playerhpmax);
		Rect b = LIFEBAR.pixelInset;
		float c;
		
		c = a;
		b.width = c;
		Rect d;
		
		d = b;
		LIFEBAR.pixelInset = d;
		if (pausegame)
		{
			GUI.DrawTexture(PAUSE_RECT, PAUSE_SCREEN);
		}
		return;
	}
	
	/// <summary>
	/// Scales a design-space rect to the screen and tests the point with y flipped. Touch positions
	/// start at the bottom left, but the rects start at the top left.
	/// </summary>
	public virtual bool IsInRect(Vector2 temppos, Rect temprect)
	{
		rect.x = temprect.x * (Screen.width / iphone_w);
		rect.y = temprect.y * (Screen.height / iphone_h);
		rect.width = temprect.width * (Screen.width / iphone_w);
		rect.height = temprect.height * (Screen.height / iphone_h);
		return rect.Contains(new Vector2(temppos.x, Screen.height - temppos.y));
	}
	
	/// <summary>
	/// Equips a gun type from 1 to 7 and sets its reload time, fire interval and fire point. Type 0
	/// equips nothing and plays no sound. Any other value leaves playergunbody unchanged.
	/// playerguncur must already be set, because it is switched off first.
	/// </summary>
	public virtual void changegun(int changetype)
	{
		if (changetype != 0)
		{
			spt_test_main.soundplay(1, mainplayer.transform.position);
		}
		guntype = changetype;
		thisgunsolid = false;
		thisischainsaw = false;
		int a = changetype;
		switch (a)
		{
			case 1:
			{
				reloadtime = 1;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("handgun").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("handgun_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 0.15f;
				break;
			}
			case 2:
			{
				// The perk halves the reload time.
				if (haveperk[8] == true)
				{
					reloadtime = 1;
				}
				else
				{
					reloadtime = 2;
				}
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("uzi").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("uzi_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 0.15f;
				break;
			}
			case 3:
			{
				reloadtime = 2;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("m4").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("m4_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				if (haveperk[15] == true)
				{
					firerate = 0.12f;
				}
				else
				{
					firerate = 0.2f;
				}
				break;
			}
			case 4:
			{
				reloadtime = 2.5f;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("sniper").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("sniper_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 0.8f;
				break;
			}
			case 5:
			{
				// Aiming with this gun keeps its own copy of the aim (tempgundir) and levels the
				// gun itself.
				thisgunsolid = true;
				// A reload time of 0 makes the reload animation speed infinite if a reload is ever
				// started for this type.
				reloadtime = 0;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("lei").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				firepoint = playerguncur.transform.Find("lei_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 1;
				break;
			}
			case 6:
			{
				// This is the time to load each shell, not the whole clip.
				reloadtime = 0.25f;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("shotgun").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
				firepoint = playerguncur.transform.Find("shotgun_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				if (haveperk[33] == true)
				{
					firerate = 0.6f;
				}
				else
				{
					firerate = 1;
				}
				break;
			}
			case 7:
			{
				thisischainsaw = true;
				reloadtime = 0;
				playerguncur.SetActiveRecursively(false);
				playerguncur = playergun.transform.Find("chainsaw").gameObject;
				playerguncur.SetActiveRecursively(true);
				playergunbody = playerguncur.transform.Find("gun_body").gameObject;
				chainsawblade = playerguncur.transform.Find("chainsaw_blade").gameObject;
				chainsaw_spt = (spt_aoe) chainsawblade.GetComponent(typeof(spt_aoe));
				// The blade object stays off until a shot turns it on.
				chainsawblade.active = false;
				firepoint = playerguncur.transform.Find("chainsaw_fp");
				shellpos = playerguncur.transform.Find("shellpos");
				firerate = 0.15f;
				break;
			}
		}
		// Stretches the fire animation to fit one shot interval. Example: a 0.3 s clip with
		// firerate 0.15 plays at speed 2.
		playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
		// Switching guns cancels any reload in progress.
		curreloadtime = 0;
		// Hides the attachment meshes that the current perks do not unlock.
		rebuildgun(playergunbody);
	}
	
	/// <summary>
	/// Fires one shot of the current gun if the cooldown allows. If the clip is empty, it reloads,
	/// or it switches to a slot that still has ammo.
	/// </summary>
	public virtual void dealfire()
	{
		spt_gun a;
		// Realigns the gun after the aim flips sides.
		if (firedirchange)
		{
			a = (spt_gun) playergun.GetComponent(typeof(spt_gun));
			a.repos();
		}
		if (spt_test_main.guncurclip[guntype] > 0)
		{
			// A shotgun shell reload can be cut short to fire, as long as at least one shell is
			// loaded.
			if (guntype == 6 && curreloadtime > 0)
			{
				curreloadtime = 0;
				reloadfin();
			}
			int b = guntype;
			switch (b)
			{
				case 1:
				{
					// Guns 1, 4 and 5 fire only on the frame a touch begins. Holding the touch
					// does not repeat.
					if (canfire <= 0 && istaping)
					{
						// Adding the interval instead of setting it keeps the cadence steady when
						// a frame overshoots.
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
						spt_test_main.soundplay(2, mainplayer.transform.position);
						newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
						newbt = (GameObject) Instantiate(newbt);
						newbt.transform.position = firepoint.position;
						float c;
						float e;
						
						// The bullet is pushed 1 to 1.2 units along z from the fire point.
						c = newbt.transform.position.z + (Random.Range(0, 0.2f) + 1);
						Vector3 d;
						
						d = newbt.transform.position;
						e = c;
						
						d.z = e;
						Vector3 f;
						
						f = d;
						newbt.transform.position = f;
						// Sets the bullet speed to 15 along the aim, then adds up to ±1 of random
						// spread on each axis unless perk 2 is owned.
						newbtdir = gundir/gundir.magnitude*15;
						if (haveperk[2] != true)
						{
							newbtdir.x += Random.Range(-1f, 1f);
							newbtdir.y += Random.Range(-1f, 1f);
						}
						newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
						if (haveperk[0] == true)
						{
							newbt_spt.damage = 15;
						}
						else
						{
							newbt_spt.damage = 10;
						}
						// Each gun level adds 5% damage, truncated. Example: 10 damage at level 4
						// gives (int)(10 * 1.2) = 12.
						newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[1]));
						newbt_spt.pushpower = 10;
						newbt_spt.movedir = newbtdir;
						newbt_spt.bttype = 1;
						spt_test_main.callshell(0, shellpos.position, new Vector3(firingdir, 0, 0));
						spt_test_main.callsp(10, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
						spt_test_main.guncurclip[1] = spt_test_main.guncurclip[1] - 1;
						gamemain_spt.updateguninfo(curgunindex, 1);
					}
					break;
				}
				case 2:
				{
					if (canfire <= 0)
					{
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
						spt_test_main.soundplay(20, mainplayer.transform.position);
						newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
						newbt = (GameObject) Instantiate(newbt);
						newbt.transform.position = firepoint.position;
						float g;
						float i;
						
						g = newbt.transform.position.z + (Random.Range(0, 0.2f) + 1);
						Vector3 h;
						
						h = newbt.transform.position;
						i = g;
						
						h.z = i;
						Vector3 j;
						
						j = h;
						newbt.transform.position = j;
						newbtdir = gundir/gundir.magnitude*15;
						newbtdir.x += Random.Range(-1.6f, 1.6f);
						newbtdir.y += Random.Range(-1.6f, 1.6f);
						newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
						if (haveperk[6] == true)
						{
							newbt_spt.damage = 18;
						}
						else
						{
							newbt_spt.damage = 12;
						}
						newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[2]));
						newbt_spt.pushpower = 10;
						newbt_spt.movedir = newbtdir;
						newbt_spt.bttype = 2;
						spt_test_main.callshell(0, shellpos.position, new Vector3(firingdir, 0, 0));
						spt_test_main.callsp(10, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
						spt_test_main.guncurclip[2] = spt_test_main.guncurclip[2] - 1;
						gamemain_spt.updateguninfo(curgunindex, 2);
					}
					break;
				}
				case 3:
				{
					if (canfire <= 0)
					{
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
						spt_test_main.soundplay(4, mainplayer.transform.position);
						newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
						newbt = (GameObject) Instantiate(newbt);
						newbt.transform.position = firepoint.position;
						float k;
						float m;
						
						k = newbt.transform.position.z + (Random.Range(0, 0.2f) + 1);
						Vector3 l;
						
						l = newbt.transform.position;
						m = k;
						
						l.z = m;
						Vector3 n;
						
						n = l;
						newbt.transform.position = n;
						newbtdir = gundir/gundir.magnitude*15;
						if (haveperk[14] != true)
						{
							newbtdir.x += Random.Range(-1f, 1f);
							newbtdir.y += Random.Range(-1f, 1f);
						}
						else
						{
							newbtdir.x += Random.Range(-0.3f, 0.3f);
							newbtdir.y += Random.Range(-0.3f, 0.3f);
						}
						newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
						if (haveperk[12] == true)
						{
							newbt_spt.damage = 35;
						}
						else
						{
							newbt_spt.damage = 25;
						}
						newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[3]));
						newbt_spt.pushpower = 10;
						newbt_spt.movedir = newbtdir;
						newbt_spt.bttype = 3;
						spt_test_main.callshell(2, shellpos.position, new Vector3(firingdir, 0, 0));
						spt_test_main.callsp(11, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
						spt_test_main.guncurclip[3] = spt_test_main.guncurclip[3] - 1;
						gamemain_spt.updateguninfo(curgunindex, 3);
					}
					break;
				}
				case 4:
				{
					if (canfire <= 0 && istaping)
					{
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						// Speed 1 plays the fire animation at its own length, not stretched to the
						// interval.
						playergunbody.animation["fire"].speed = 1;
						spt_test_main.soundplay(7, mainplayer.transform.position);
						if (spt_test_main.haveperk[21] == true)
						{
							newbt = (GameObject) Resources.Load("Prefabs/bulletap", typeof(GameObject));
						}
						else
						{
							newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
						}
						newbt = (GameObject) Instantiate(newbt);
						newbt.transform.position = firepoint.position;
						float o;
						float q;
						
						o = newbt.transform.position.z + (Random.Range(0, 0.2f) + 1);
						Vector3 p;
						
						p = newbt.transform.position;
						q = o;
						
						p.z = q;
						Vector3 r;
						
						r = p;
						newbt.transform.position = r;
						newbtdir = gundir/gundir.magnitude*15;
						newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
						if (haveperk[18] == true)
						{
							newbt_spt.damage = 270;
						}
						else
						{
							newbt_spt.damage = 180;
						}
						newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[4]));
						newbt_spt.canhit = 4;
						newbt_spt.pushpower = 30;
						newbt_spt.movedir = newbtdir;
						newbt_spt.bttype = 4;
						spt_test_main.callshell(3, shellpos.position, new Vector3(firingdir, 0, 0));
						spt_test_main.callsp(12, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
						spt_test_main.guncurclip[4] = spt_test_main.guncurclip[4] - 1;
						gamemain_spt.updateguninfo(curgunindex, 4);
					}
					break;
				}
				case 5:
				{
					if (canfire <= 0 && istaping)
					{
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = 1;
						spt_test_main.soundplay(11, mainplayer.transform.position);
						newlei = (GameObject) Resources.Load("Prefabs/grenade", typeof(GameObject));
						newlei = (GameObject) Instantiate(newlei);
						newlei.transform.position = firepoint.position;
						float s;
						float u;
						
						s = newlei.transform.position.z + (Random.Range(0, 0.2f) + 1);
						Vector3 t;
						
						t = newlei.transform.position;
						u = s;
						
						t.z = u;
						Vector3 v;
						
						v = t;
						newlei.transform.position = v;
						// The grenade uses the unlevelled aim saved in dealcontrol, at speed 5.
						newbtdir = tempgundir/tempgundir.magnitude*5;
						newlei_spt = (spt_grenade) newlei.GetComponent(typeof(spt_grenade));
						if (haveperk[24] == true)
						{
							newlei_spt.damage = 225;
						}
						else
						{
							newlei_spt.damage = 150;
						}
						newlei_spt.damage = (int) (newlei_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[5]));
						newlei_spt.movedir = newbtdir;
						newlei_spt.bttype = 5;
						spt_test_main.guncurclip[5] = spt_test_main.guncurclip[5] - 1;
						gamemain_spt.updateguninfo(curgunindex, 5);
						// The grenade is parented to the player and given this script.
						newlei.transform.parent = mainplayer.transform;
						newlei_spt.interface_spt = this;
					}
					break;
				}
				case 6:
				{
					if (canfire <= 0)
					{
						// Perk 33 lets the shotgun fire while the touch is held.
						if (istaping || haveperk[33])
						{
							spt_test_camera.screenshake += 0.3f;
							canfire += firerate;
							playergunbody.animation["fire"].time = 0;
							playergunbody.animation.Play("fire");
							playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
							spt_test_main.soundplay(7, mainplayer.transform.position);
							// Fires five spread pellets. Each has speed 15 and up to ±4 of spread
							// on each axis.
							for (int c = 0; c < 5; c++)
							{
								newbt = (GameObject) Resources.Load("Prefabs/bullet", typeof(GameObject));
								newbt = (GameObject) Instantiate(newbt);
								newbt.transform.position = firepoint.position;
								float w;
								float y;
								
								w = newbt.transform.position.z + (Random.Range(0, 0.2f) + 1);
								Vector3 x;
								
								x = newbt.transform.position;
								y = w;
								
								x.z = y;
								Vector3 z;
								
								z = x;
								newbt.transform.position = z;
								newbtdir = gundir/gundir.magnitude*15;
								newbtdir.x += Random.Range(-4f, 4f);
								newbtdir.y += Random.Range(-4f, 4f);
								newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
								if (haveperk[30] == true)
								{
									newbt_spt.damage = 45;
								}
								else
								{
									newbt_spt.damage = 30;
								}
								newbt_spt.damage = (int) (newbt_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[6]));
								newbt_spt.pushpower = 60;
								newbt_spt.movedir = newbtdir;
								newbt_spt.bttype = 6;
							}
							// Also fires one extra slug with no spread and its trail hidden. It
							// has stronger knockback in camera modes 0 and 1.
							newbt = (GameObject) Resources.Load("Prefabs/bulletap", typeof(GameObject));
							newbt = (GameObject) Instantiate(newbt);
							newbt.transform.Find("trail").gameObject.active = false;
							newbt.transform.position = firepoint.position;
							float am;
							float ao;
							
							am = newbt.transform.position.z + (Random.Range(0, 0.2f) + 1);
							Vector3 an;
							
							an = newbt.transform.position;
							ao = am;
							
							an.z = ao;
							Vector3 ap;
							
							ap = an;
							newbt.transform.position = ap;
							newbtdir = gundir/gundir.magnitude*15;
							newbt_spt = (spt_bt) newbt.GetComponent(typeof(spt_bt));
							newbt_spt.movedir = newbtdir;
							if (camerapos == 0 || camerapos == 1)
							{
								newbt_spt.pushpower = 500;
								newbt_spt.canhit = 6;
							}
							else
							{
								newbt_spt.pushpower = 200;
								newbt_spt.canhit = 3;
							}
							newbt_spt.bttype = 6;
							spt_test_main.callshell(1, shellpos.position, new Vector3(firingdir, 0, 0));
							spt_test_main.callsp(11, firepoint.position + new Vector3(0, 0, 0.1f), firepoint.position + (Vector3) newbtdir);
							spt_test_main.guncurclip[6] = spt_test_main.guncurclip[6] - 1;
							gamemain_spt.updateguninfo(curgunindex, 6);
						}
					}
					break;
				}
				case 7:
				{
					if (canfire <= 0)
					{
						spt_test_camera.screenshake += 0.1f;
						canfire += firerate;
						playergunbody.animation["fire"].time = 0;
						playergunbody.animation.Play("fire");
						playergunbody.animation["fire"].speed = playergunbody.animation["fire"].length / firerate;
						spt_test_main.soundplay(12, mainplayer.transform.position);
						chainsawblade.active = true;
						// Each swing takes a fresh number from the global counter, so the blade
						// counts as a new hit.
						spt_aoe.globalaoenum++;
						chainsaw_spt.myaoenum = spt_aoe.globalaoenum;
						chainsaw_spt.deathclock = 2;
						chainsaw_spt.bttype = 7;
						if (haveperk[36] == true)
						{
							chainsaw_spt.damage = 75;
						}
						else
						{
							chainsaw_spt.damage = 50;
						}
						chainsaw_spt.damage = (int) (chainsaw_spt.damage * (1 + 0.05f * spt_test_main.gunexplevel[7]));
						spt_test_main.guncurclip[7] = spt_test_main.guncurclip[7] - 1;
						gamemain_spt.updateguninfo(curgunindex, 7);
					}
					break;
				}
			}
			// Starts a reload at once when the last round is fired and reserve ammo remains.
			if (spt_test_main.guncurclip[guntype] <= 0 && spt_test_main.gunammo[guntype] > 0)
			{
				preloadgun();
			}
		}
		else
		{
			if (spt_test_main.gunammo[guntype] > 0)
			{
				if (curreloadtime <= 0)
				{
					preloadgun();
				}
			}
			else
			{
				// With no clip and no reserve, this switches to the first slot that has any ammo.
				// If none has any, nothing happens.
				for (int d = 0; d < 3; d++)
				{
					if (spt_test_main.gunslot[d] != 0)
					{
						if (spt_test_main.gunammo[spt_test_main.gunslot[d]] > 0 || spt_test_main.guncurclip[spt_test_main.gunslot[d]] > 0)
						{
							glowgun(d);
							curgunindex = d;
							changegun(spt_test_main.gunslot[d]);
							break;
						}
					}
				}
			}
		}
	}
	
	public virtual void dealfw()
	{
		return;
	}
	
	/// <summary>
	/// Turns the gun to point along the walking direction. Scale y of -1 mirrors the model when
	/// facing right.
	/// </summary>
	public virtual void reposgun()
	{
		if (movingdir == 1)
		{
			playergun.transform.LookAt(new Vector3(-100, playergun.transform.position.y, playergun.transform.position.z));
			int a = 1;
			Vector3 b = playergun.transform.localScale;
			b.y = a;
			playergun.transform.localScale = b;
			int c = 180;
			Vector3 d = playergun.transform.localEulerAngles;
			d.z = c;
			playergun.transform.localEulerAngles = d;
			return;
		}
		else
		{
			if (movingdir == 2)
			{
				playergun.transform.LookAt(new Vector3(100, playergun.transform.position.y, playergun.transform.position.z));
				int e = -1;
				Vector3 f = playergun.transform.localScale;
				f.y = e;
				playergun.transform.localScale = f;
			}
		}
	}
	
	/// <summary>
	/// Camera modes: 0 and 1 follow the player (1 turns slowly), and 2 and 3 are side views. The
	/// arrows, and with them the push button, work only in modes 0 and 1.
	/// </summary>
	public virtual void reposcam(int pos)
	{
		int a = pos;
		switch (a)
		{
			case 0:
			{
				cam_spt.followplayer = 1;
				cam_spt.slowturning = false;
				dirarrowon = true;
				return;
			}
			case 1:
			{
				cam_spt.followplayer = 1;
				cam_spt.slowturning = true;
				dirarrowon = true;
				return;
			}
			case 2:
			{
				cam_spt.followplayer = 2;
				cam_spt.slowturning = true;
				dirarrowon = false;
				return;
			}
			case 3:
			{
				cam_spt.followplayer = 3;
				cam_spt.slowturning = true;
				dirarrowon = false;
				return;
			}
		}
	}
	
	/// <summary>
	/// Handles one touch. Each region clears needcmd once it takes the touch, so the order of
	/// checks sets priority: arrows, push, weapon slots, menu, then aiming. The pause and intro
	/// buttons are checked last, even after needcmd is cleared.
	/// </summary>
	public virtual void dealcontrol()
	{
		needcmd = true;
		if (touchphase == iPhoneTouchPhase.Ended || touchphase == iPhoneTouchPhase.Canceled || spt_test_main.playerhp <= 0 || pausegame || introscreen)
		{
			needcmd = false;
		}
		// Any touch that begins or ends unlocks firing, after a lock set by a camera switch or by
		// Start.
		if (firelock)
		{
			if (touchphase == iPhoneTouchPhase.Began || touchphase == iPhoneTouchPhase.Ended || touchphase == iPhoneTouchPhase.Canceled)
			{
				firelock = false;
			}
		}
		if (needcmd)
		{
			if (!swap_control)
			{
				if (IsInRect(touchPosition, LEFT_RECT))
				{
					needcmd = false;
					// At the left edge, a new tap on the arrow switches to side view 2. Once in
					// that view, the touch goes on to aiming.
					if (leftswap)
					{
						if (camerapos != 2)
						{
							if (touchphase == iPhoneTouchPhase.Began)
							{
								leftbut_spt.change(nonepic);
								pushbut_spt.change(nonepic);
								gamemain_spt.indoorpartswap(false);
								camerapos = 2;
								reposcam(2);
								firelock = true;
							}
						}
						else
						{
							needcmd = true;
						}
					}
					else
					{
						// Moving left away from the right edge resets the right arrow and returns
						// from side view 3 to mode 1.
						if (rightswap)
						{
							rightswap = false;
							rightbut_spt.change(RIGHT_ICON);
							if (camerapos != 0 && camerapos != 1)
							{
								if (canpush <= 0)
								{
									pushbut_spt.change(CAN_PUSH);
								}
								else
								{
									pushbut_spt.change(CANT_PUSH);
								}
								gamemain_spt.indoorpartswap(true);
								camerapos = 1;
								reposcam(1);
								firelock = true;
							}
						}
						pushleft = true;
						leftbut_spt.lager = true;
						float a;
						float c;
						
						// Example: with playerblockleft at 1, the player moves 2 / (1 + 1) = 1
						// unit per second.
						a = mainplayer.transform.position.x - 2 / (1 + playerblockleft) * Time.deltaTime;
						Vector3 b;
						
						b = mainplayer.transform.position;
						c = a;
						
						b.x = c;
						Vector3 d;
						
						d = b;
						mainplayer.transform.position = d;
						// Crossing the left boundary clamps the player to it and arms the switch
						// to side view.
						if (mainplayer.transform.position.x < houseleft)
						{
							leftswap = true;
							leftbut_spt.change(SWAP_LEFT_ICON);
							float e;
							float g;
							
							e = houseleft;
							Vector3 f;
							
							f = mainplayer.transform.position;
							g = e;
							
							f.x = g;
							Vector3 h;
							
							h = f;
							mainplayer.transform.position = h;
						}
						movingdir = 1;
					}
				}
				if (IsInRect(touchPosition, RIGHT_RECT))
				{
					needcmd = false;
					if (rightswap)
					{
						if (camerapos != 3)
						{
							if (touchphase == iPhoneTouchPhase.Began)
							{
								rightbut_spt.change(nonepic);
								pushbut_spt.change(nonepic);
								gamemain_spt.indoorpartswap(false);
								camerapos = 3;
								reposcam(3);
								firelock = true;
							}
						}
						else
						{
							needcmd = true;
						}
					}
					else
					{
						if (leftswap)
						{
							leftswap = false;
							leftbut_spt.change(LEFT_ICON);
							if (camerapos != 0 && camerapos != 1)
							{
								if (canpush <= 0)
								{
									pushbut_spt.change(CAN_PUSH);
								}
								else
								{
									pushbut_spt.change(CANT_PUSH);
								}
								gamemain_spt.indoorpartswap(true);
								camerapos = 1;
								reposcam(1);
								firelock = true;
							}
						}
						pushright = true;
						rightbut_spt.lager = true;
						float i;
						float k;
						
						i = mainplayer.transform.position.x + 2 / (1 + playerblockright) * Time.deltaTime;
						Vector3 j;
						
						j = mainplayer.transform.position;
						k = i;
						
						j.x = k;
						Vector3 l;
						
						l = j;
						mainplayer.transform.position = l;
						if (mainplayer.transform.position.x > houseright)
						{
							rightswap = true;
							rightbut_spt.change(SWAP_RIGHT_ICON);
							float m;
							float o;
							
							m = houseright;
							Vector3 n;
							
							n = mainplayer.transform.position;
							o = m;
							
							n.x = o;
							Vector3 p;
							
							p = n;
							mainplayer.transform.position = p;
						}
						movingdir = 2;
					}
				}
			}
			else
			{
				// In the swap layout, touching the edge switches to side view at once, and walking
				// the other way restores mode 1. No extra tap is needed.
				if (IsInRect(touchPosition, LEFT_RECT))
				{
					needcmd = false;
					pushleft = true;
					leftflash = true;
					float q;
					float s;
					
					q = mainplayer.transform.position.x - 2 / (1 + playerblockleft) * Time.deltaTime;
					Vector3 r;
					
					r = mainplayer.transform.position;
					s = q;
					
					r.x = s;
					Vector3 t;
					
					t = r;
					mainplayer.transform.position = t;
					if (mainplayer.transform.position.x <= houseleft)
					{
						float u;
						float w;
						
						u = houseleft;
						Vector3 v;
						
						v = mainplayer.transform.position;
						w = u;
						
						v.x = w;
						Vector3 x;
						
						x = v;
						mainplayer.transform.position = x;
						if (camerapos != 2)
						{
							gamemain_spt.indoorpartswap(false);
							pushbut_spt.change(nonepic);
							camerapos = 2;
							reposcam(2);
						}
					}
					else
					{
						// At the boundary the player does not count as moving, so the walk
						// animation stops.
						movingdir = 1;
					}
					if (camerapos == 3)
					{
						gamemain_spt.indoorpartswap(true);
						if (canpush <= 0)
						{
							pushbut_spt.change(CAN_PUSH);
						}
						else
						{
							pushbut_spt.change(CANT_PUSH);
						}
						camerapos = 1;
						reposcam(1);
					}
				}
				if (IsInRect(touchPosition, RIGHT_RECT))
				{
					needcmd = false;
					pushright = true;
					rightflash = true;
					float y;
					float aa;
					
					y = mainplayer.transform.position.x + 2 / (1 + playerblockright) * Time.deltaTime;
					Vector3 z;
					
					z = mainplayer.transform.position;
					aa = y;
					
					z.x = aa;
					Vector3 ab;
					
					ab = z;
					mainplayer.transform.position = ab;
					if (mainplayer.transform.position.x >= houseright)
					{
						float ac;
						float ae;
						
						ac = houseright;
						Vector3 ad;
						
						ad = mainplayer.transform.position;
						ae = ac;
						
						ad.x = ae;
						Vector3 af;
						
						af = ad;
						mainplayer.transform.position = af;
						if (camerapos != 3)
						{
							gamemain_spt.indoorpartswap(false);
							pushbut_spt.change(nonepic);
							camerapos = 3;
							reposcam(3);
						}
					}
					else
					{
						movingdir = 2;
					}
					if (camerapos == 2)
					{
						gamemain_spt.indoorpartswap(true);
						if (canpush <= 0)
						{
							pushbut_spt.change(CAN_PUSH);
						}
						else
						{
							pushbut_spt.change(CANT_PUSH);
						}
						camerapos = 1;
						reposcam(1);
					}
				}
			}
			// Only works in modes 0 and 1. The push has a 15-second cooldown and a one-off area
			// hit around the player.
			if (IsInRect(touchPosition, FIRE_RECT) && dirarrowon)
			{
				needcmd = false;
				if (canpush <= 0)
				{
					canpush = 15;
					pushbut_spt.change(CANT_PUSH);
					spt_test_main.callsp(15, mainplayer.transform.position, mainplayer.transform.localScale);
					push_spt.gameObject.active = true;
					spt_aoe.globalaoenum++;
					push_spt.myaoenum = spt_aoe.globalaoenum;
					push_spt.deathclock = 2;
					push_spt.pushpower = 5000;
					if (spt_test_main.hardmode)
					{
						// In hard mode, push damage grows with the level number.
						push_spt.damage = 15 + spt_test_main.levelnum;
					}
					else
					{
						push_spt.damage = 10;
					}
					spt_test_main.soundplay(21, mainplayer.transform.position);
				}
			}
		}
		// The block values have been used, so they are cleared. They must be set again before the
		// next touch or frame.
		playerblockright = 0;
		playerblockleft = 0;
		// The slot bar takes the touch even when the tap misses every slot, so that tap never
		// aims.
		if (needcmd && IsInRect(touchPosition, WPS_RECT))
		{
			if (touchphase == iPhoneTouchPhase.Began)
			{
				if (IsInRect(touchPosition, WP_RECT[0]))
				{
					// A slot can be chosen when it has reserve ammo or rounds in the clip. Tapping
					// the current slot starts a manual reload if the clip is not full.
					if ((spt_test_main.gunslot[0] != 0 && spt_test_main.gunammo[spt_test_main.gunslot[0]] > 0) || spt_test_main.guncurclip[spt_test_main.gunslot[0]] > 0)
					{
						if (curgunindex != 0)
						{
							// glowgun runs before curgunindex changes, so that it can restore the
							// old slot's plain icon.
							glowgun(0);
							curgunindex = 0;
							changegun(spt_test_main.gunslot[0]);
						}
						else
						{
							if (curreloadtime <= 0 && spt_test_main.guncurclip[guntype] < clipmax[guntype])
							{
								preloadgun();
							}
						}
					}
				}
				else
				{
					if (IsInRect(touchPosition, WP_RECT[1]))
					{
						if ((spt_test_main.gunslot[1] != 0 && spt_test_main.gunammo[spt_test_main.gunslot[1]] > 0) || spt_test_main.guncurclip[spt_test_main.gunslot[1]] > 0)
						{
							if (curgunindex != 1)
							{
								glowgun(1);
								curgunindex = 1;
								changegun(spt_test_main.gunslot[1]);
							}
							else
							{
								if (curreloadtime <= 0 && spt_test_main.guncurclip[guntype] < clipmax[guntype])
								{
									preloadgun();
								}
							}
						}
					}
					else
					{
						if (IsInRect(touchPosition, WP_RECT[2]))
						{
							if ((spt_test_main.gunslot[2] != 0 && spt_test_main.gunammo[spt_test_main.gunslot[2]] > 0) || spt_test_main.guncurclip[spt_test_main.gunslot[2]] > 0)
							{
								if (curgunindex != 2)
								{
									glowgun(2);
									curgunindex = 2;
									changegun(spt_test_main.gunslot[2]);
								}
								else
								{
									if (curreloadtime <= 0 && spt_test_main.guncurclip[guntype] < clipmax[guntype])
									{
										preloadgun();
									}
								}
							}
						}
					}
				}
			}
			needcmd = false;
		}
		if (needcmd && IsInRect(touchPosition, MENU_RECT) && touchphase == iPhoneTouchPhase.Began)
		{
			needcmd = false;
			// Saves the current time scale so that resume returns to it, not always to 1.
			temptimescale = Time.timeScale;
			Time.timeScale = 0;
			pausegame = true;
		}
		if (needcmd && firstfire)
		{
			needcmd = false;
			firstfire = false;
			// istaping is true only on the touch's first frame. Tap-only guns use it.
			if (touchphase == iPhoneTouchPhase.Began)
			{
				istaping = true;
			}
			else
			{
				istaping = false;
			}
			if (!swap_control)
			{
				armpointscreen = ((Vector2) maincamera.camera.WorldToScreenPoint(armpoint.position));
				playerscreen = ((Vector2) maincamera.camera.WorldToScreenPoint(mainplayer.transform.position));
				// Arrow layout: the aim points from the arm's screen position to the touch, and
				// the side of the arm sets the facing.
				if (armpointscreen.x > touchPosition.x)
				{
					firingdir = 1;
				}
				else
				{
					firingdir = 2;
				}
				if (firingdir != firedirlast)
				{
					firedirchange = true;
				}
				firedirlast = firingdir;
				gundir = touchPosition - armpointscreen;
				needdealfire = true;
			}
			else
			{
				if (IsInRect(touchPosition, FIREPANEL_RECT))
				{
					// Swap layout: the aim is measured from the panel centre, (400, 70) in design
					// units scaled to the screen.
					if (touchPosition.x >= 400 * (Screen.width / iphone_w))
					{
						firingdir = 2;
					}
					else
					{
						firingdir = 1;
					}
					if (firingdir != firedirlast)
					{
						firedirchange = true;
					}
					firedirlast = firingdir;
					gundir = touchPosition - new Vector2(400 * (Screen.width / iphone_w), 70 * (Screen.height / iphone_h));
					starmove = gundir;
					// The star is kept within 60 pixels of the centre. Example: an offset of (100,
					// 0) becomes (60, 0).
					if (starmove.magnitude > 60)
					{
						starmove /= (starmove.magnitude / 60);
					}
					float y;
					float aa;
					
					y = starmove.x;
					Rect z;
					
					z = swapfirestar.guiTexture.pixelInset;
					aa = y;
					
					z.x = aa;
					Rect ab;
					
					ab = z;
					swapfirestar.guiTexture.pixelInset = ab;
					float ac;
					float ae;
					
					ac = starmove.y;
					Rect ad;
					
					ad = swapfirestar.guiTexture.pixelInset;
					ae = ac;
					
					ad.y = ae;
					Rect af;
					
					af = ad;
					swapfirestar.guiTexture.pixelInset = af;
					needdealfire = true;
				}
			}
			if (needdealfire)
			{
				// The grenade keeps the real aim for its throw, but the gun model is kept level.
				if (thisgunsolid)
				{
					tempgundir = gundir;
					gundir.y = 0;
				}
				// The chainsaw cannot point downward.
				if (thisischainsaw)
				{
					if (gundir.y < 0)
					{
						gundir.y = 0;
					}
				}
				// Aim steeper than 45° is pulled to 45° while its vertical part is kept. Example:
				// (2, 10) becomes (10, 10), and (0, -5) becomes (-5, -5).
				if (Mathf.Abs(gundir.x) < Mathf.Abs(gundir.y))
				{
					if (gundir.x < 0)
					{
						gundir.x = -1;
						gundir.x = gundir.x * Mathf.Abs(gundir.y);
					}
					else
					{
						if (gundir.x > 0)
						{
							gundir.x = 1;
							gundir.x = gundir.x * Mathf.Abs(gundir.y);
						}
						else
						{
							if (gundir.x == 0)
							{
								gundir.x = gundir.y;
							}
						}
					}
				}
				// During a reload the gun points straight along the facing, not at the touch.
				if (curreloadtime > 0)
				{
					if (firingdir == 1)
					{
						gundir = new Vector3(-9999, 0, 0);
					}
					else
					{
						gundir = new Vector3(9999, 0, 0);
					}
				}
				playergun.transform.LookAt(new Vector3(gundir.x * 10, gundir.y * 10, playergun.transform.position.z));
				if (firedirchange)
				{
					if (firingdir == 1)
					{
						int b = 1;
						Vector3 c = playergun.transform.localScale;
						c.y = b;
						playergun.transform.localScale = c;
						int d = 180;
						Vector3 e = playergun.transform.localEulerAngles;
						e.z = d;
						playergun.transform.localEulerAngles = e;
					}
					else
					{
						if (firingdir == 2)
						{
							int g = -1;
							Vector3 h = playergun.transform.localScale;
							h.y = g;
							playergun.transform.localScale = h;
						}
					}
				}
			}
		}
		if (pausegame)
		{
			// Quitting gives the experience, sends the loading scene to target 2, and sets time
			// back to normal.
			if (IsInRect(touchPosition, QUIT_RECT) && touchphase == iPhoneTouchPhase.Began)
			{
				spt_test_main.addexp();
				spt_mainmenu.needload = 2;
				Application.LoadLevel("loading");
				Time.timeScale = 1;
			}
			if (IsInRect(touchPosition, RESUME_RECT) && touchphase == iPhoneTouchPhase.Began)
			{
				pausegame = false;
				Time.timeScale = temptimescale;
			}
		}
		if (introscreen)
		{
			if (IsInRect(touchPosition, INTRO_RECT) && touchphase == iPhoneTouchPhase.Began)
			{
				introscreen = false;
				Time.timeScale = temptimescale;
				gamemain_spt.fuckintro();
			}
		}
	}
	
	/// <summary>
	/// Stores the wave info to show for 3 seconds. This script does not draw it.
	/// </summary>
	public virtual void displaywave(int tempwavenum, int tempwavetype)
	{
		waveinfotime = 3;
		wavenum = tempwavenum;
		wavetype = tempwavetype;
	}
	
	/// <summary>
	/// Refills the clip from the reserve. Example: clipmax 12, clip 5, reserve 4 gives clip 9 and
	/// reserve 0. Gun 1, and gun 2 with perk 9, always end with a full clip and 999 in reserve.
	/// </summary>
	public virtual void reloadgun(int tempguntype)
	{
		int a = clipmax[tempguntype] - spt_test_main.guncurclip[tempguntype];
		if (spt_test_main.gunammo[tempguntype] >= a)
		{
			spt_test_main.guncurclip[tempguntype] = clipmax[tempguntype];
			spt_test_main.gunammo[tempguntype] = spt_test_main.gunammo[tempguntype] - a;
		}
		else
		{
			spt_test_main.guncurclip[tempguntype] = spt_test_main.guncurclip[tempguntype] + spt_test_main.gunammo[tempguntype];
			spt_test_main.gunammo[tempguntype] = 0;
		}
		if (tempguntype == 1 || (tempguntype == 2 && haveperk[9] == true))
		{
			spt_test_main.guncurclip[tempguntype] = clipmax[tempguntype];
			spt_test_main.gunammo[tempguntype] = 999;
		}
		gamemain_spt.updateguninfo(curgunindex, tempguntype);
	}
	
	/// <summary>
	/// Moves one shell into the shotgun. It starts the next shell's reload while the reserve lasts
	/// and the clip is below its maximum.
	/// </summary>
	public virtual void reloadshotgun()
	{
		if (spt_test_main.gunammo[6] > 0)
		{
			spt_test_main.gunammo[6] = spt_test_main.gunammo[6] - 1;
			spt_test_main.guncurclip[6] = spt_test_main.guncurclip[6] + 1;
			if (spt_test_main.gunammo[6] > 0 && spt_test_main.guncurclip[6] < clipmax[6])
			{
				preloadgun();
			}
		}
		gamemain_spt.updateguninfo(curgunindex, 6);
	}
	
	/// <summary>
	/// Swaps the reload model back to the gun body. After a shotgun reload there is a 0.6 s wait
	/// before the next shot, which also replaces any remaining cooldown.
	/// </summary>
	public virtual void reloadfin()
	{
		playergunbody.SetActiveRecursively(true);
		playerguncur.transform.Find("gun_reload").gameObject.SetActiveRecursively(false);
		if (guntype == 6)
		{
			canfire = 0.6f;
			playergunbody.animation["fire2"].time = 0;
			playergunbody.animation.Play("fire2");
		}
		else
		{
			spt_test_main.soundplay(10, mainplayer.transform.position);
		}
		rebuildgun(playergunbody);
	}
	
	/// <summary>
	/// Starts a timed reload when reserve ammo exists. For every gun but the shotgun, the rounds
	/// left in the clip go back to the reserve, capped at 999, and the clip is set to 0. The
	/// shotgun keeps its loaded shells.
	/// </summary>
	public virtual void preloadgun()
	{
		if (spt_test_main.gunammo[guntype] > 0)
		{
			if (guntype != 6)
			{
				spt_test_main.gunammo[guntype] = spt_test_main.gunammo[guntype] + spt_test_main.guncurclip[guntype];
				if (spt_test_main.gunammo[guntype] > 999)
				{
					spt_test_main.gunammo[guntype] = 999;
				}
				spt_test_main.guncurclip[guntype] = 0;
				gamemain_spt.updateguninfo(curgunindex, guntype);
			}
			// The gun points level along the facing while it reloads.
			if (mainplayer.transform.localScale.x > 0)
			{
				gundir = new Vector3(-9999, 0, 0);
				playergun.transform.LookAt(new Vector3(gundir.x, gundir.y, playergun.transform.position.z));
				int a = 1;
				Vector3 b = playergun.transform.localScale;
				b.y = a;
				playergun.transform.localScale = b;
				int c = 180;
				Vector3 d = playergun.transform.localEulerAngles;
				d.z = c;
				playergun.transform.localEulerAngles = d;
			}
			else
			{
				gundir = new Vector3(9999, 0, 0);
				playergun.transform.LookAt(new Vector3(gundir.x, gundir.y, playergun.transform.position.z));
				int e = -1;
				Vector3 f = playergun.transform.localScale;
				f.y = e;
				playergun.transform.localScale = f;
			}
			playergunbody.SetActiveRecursively(false);
			GameObject g = playerguncur.transform.Find("gun_reload").gameObject;
			g.SetActiveRecursively(true);
			g.animation["reload"].time = 0;
			// The reload animation is stretched to the reload time. Example: a 1 s clip with a
			// reload time of 2 plays at speed 0.5.
			g.animation["reload"].speed = g.animation["reload"].length / reloadtime;
			g.animation.Play("reload");
			curreloadtime = reloadtime;
			rebuildgun(g);
			spt_test_main.soundplay(9, mainplayer.transform.position);
		}
	}
	
	/// <summary>
	/// Turns off the attachment meshes that are not unlocked for the current gun. It runs on both
	/// the body and the reload model, because each has its own copy.
	/// </summary>
	public virtual void rebuildgun(GameObject gun)
	{
		int a = guntype;
		switch (a)
		{
			case 1:
			{
				if (haveperk[3] != true)
				{
					gun.transform.Find("objpPlane09").gameObject.active = false;
				}
				break;
			}
			case 2:
			{
				if (haveperk[7] != true)
				{
					gun.transform.Find("objpPlane09").gameObject.active = false;
					gun.transform.Find("objobjpPlane09").gameObject.active = false;
				}
				else
				{
					gun.transform.Find("objpPlane10").gameObject.active = false;
					gun.transform.Find("objobjpPlane10").gameObject.active = false;
				}
				break;
			}
			case 3:
			{
				if (haveperk[14] != true)
				{
					gun.transform.Find("objpPlane10").gameObject.active = false;
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Gives the current slot its plain icon again and gives the new slot the glow icon. Call it
	/// before changing curgunindex.
	/// </summary>
	public virtual void glowgun(int glownum)
	{
		WP_TEXTURE[curgunindex].texture = WP_ICON[spt_test_main.gunslot[curgunindex]];
		WP_TEXTURE[glownum].texture = WP_GLOW_ICON[spt_test_main.gunslot[glownum]];
	}
	
	static spt_interface()
	{
		testonmac = false;
	}
	
	/// <summary>
	/// Sets the 480x320 design size that every layout rect uses.
	/// </summary>
	public spt_interface()
	{
		iphone_w = 480;
		iphone_h = 320;
	}
}
