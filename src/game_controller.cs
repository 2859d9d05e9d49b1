/*
 * Runs one play session. Start resets the shared static counters, reads saved settings and calls
 * create_zombie every 0.7 seconds, which spawns one of four enemy prefabs 150 units ahead of the
 * player. While Time.timeScale is 1, Update moves the player forward and sideways by tilt, keeps
 * it in the lane, copies ammo from the selected weapon and raises miles and points. OnGUI draws a
 * virtual 1280x800 screen and shows one state at a time: loading, tilt help, game over, pause, or
 * the playing HUD. game_over_function ends the run when another object, such as a hit civilian,
 * sends it as a message.
 */
using System;
using UnityEngine;
using System.Collections;

public class game_controller : MonoBehaviour
{
	
	public GameObject player;
	public GameObject z1;
	public GameObject z2;
	public GameObject z3;
	public GameObject z4;
	public GameObject torch;
	public GameObject blood;
	private GameObject blood_local;
	public GameObject scene_aud;
	
	private float xrand;
	private float spawn_z;
	private int zombie_type;
	
	private float x_rand;
	private float y_rand;
	private int z_rand;
	
	/// <summary>
	/// GUI rectangles are laid out for this resolution and scaled to the real screen in OnGUI.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;
	/// <summary>
	/// Shared across scripts: 1 at start and 0 after game over, it sets the fill width of the
	/// health bar pb.
	/// </summary>
	[System.NonSerialized]
	public static float power = 0;
		
	
	private int points = 0;
	/// <summary>
	/// Added straight into points and reset in each Start.
	/// </summary>
	[System.NonSerialized]
	public static int bonus = 0;
	[System.NonSerialized]
	public static int kills = 0;
	
	//score
	private float miles;
	/// <summary>
	/// Best distance from PlayerPrefs, saved again only when a run beats it.
	/// </summary>
	private float b_miles;
	/// <summary>
	/// Set by the civilian script when one is hit; game over then skips the blood effect.
	/// </summary>
	[System.NonSerialized]
	public static bool human_kill;
	/// <summary>
	/// Game over flag: stops forward motion, mutes audio and picks the game over branch in OnGUI.
	/// </summary>
	[System.NonSerialized]
	public static bool isgo = false;
	private bool isgp;
	/// <summary>
	/// False while the hold-to-fire button is down, so telterel_false is sent once on release.
	/// </summary>
	private bool fire_released;
	
	private bool game_over_popup;
	/// <summary>
	/// Once a level load starts, OnGUI draws only the loading texture.
	/// </summary>
	private bool loding = false;
	private bool tilt_help;
	
		//bullets
	public GUIStyle bullets_style;
	public GUIStyle score_style;
	public GUIStyle miles_style;
	public GUIStyle best_style;
	
	
	public GUIStyle ls;
	public GUIStyle fire;
	public GUIStyle reload;
	public GUIStyle switch_w;
	public GUIStyle torch_on;
	public GUIStyle torch_off;
	public GUIStyle pause;
	public GUIStyle menu;
	public GUIStyle restart;
	public GUIStyle resume;
		//gun script
	private int bulletsLeft;
	private int clips;
	private WeaponScript weaponscript;
	private WeaponManager weaponManager;
	
	public Texture bullet_bg;
	public Texture point_bg;
	public Texture health_bg;
	public Texture pb_bg;
	public Texture pb;
	public Texture game_pause;
	public Texture game_over;
	public Texture loading;
	public Texture tilt_help_tex;
	
	public GameObject weapon1;
	public GameObject weapon2;
	public GameObject weapon3;
	public GameObject weapon4;
	
	
	public AudioClip torch_sound;
	
	
	
    void Start()
    {
		
		// Time.timeScale is global and survives a level reload, and game over and pause leave it
		// at 0.
		Time.timeScale = 1;
		Chartboost.CBBinding.init ("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE");
		// A saved fplay of 0 means a first play; dismissing the help stores a nonzero value.
		if(PlayerPrefs.GetInt("fplay",0)==0)
			StartCoroutine(tilt_help_true());
		torch.SetActive(false);
		isgo = false;
		fire_released = true;
		human_kill = false;
		
		if(PlayerPrefs.GetInt("music") == 0){
			audio.mute=false;
		}
		else{
			audio.mute=true;
		}
		
		// Needs an object tagged WeaponManager in the scene, or this line throws.
		weaponManager = GameObject.FindWithTag ("WeaponManager").GetComponent<WeaponManager>();
		
		
		b_miles = PlayerPrefs.GetFloat("b_miles",0);
		
		power = 1;
		
		
		bonus = 0;
		kills = 0;
		InvokeRepeating("create_zombie", 1, 0.7f);
		
    }
	
	IEnumerator tilt_help_true()
	{
		// Waits in scaled time, then freezes the game until the help screen is tapped.
		yield return new WaitForSeconds(2);
		Time.timeScale = 0;
		tilt_help = true;
	}
	
	void create_zombie()
	{
		
		// With int arguments the int overload applies, so x is a whole number from 55 to 159,
		// inside the lane that Update clamps to.
		xrand = UnityEngine.Random.Range(55, 160);
		spawn_z = player.transform.position.z+150;
		// The int overload of Random.Range excludes the upper bound, so zombie_type is 0..3 and
		// one of the four branches always fires.
		zombie_type = UnityEngine.Random.Range(0, 4);
		
		// Enemies spawn at y -10, turned 180 degrees to face the player.
		if(zombie_type==0)
			Instantiate(z1, new Vector3(xrand, -10, spawn_z), Quaternion.Euler(0, 180, 0));
		else if(zombie_type==1)
			Instantiate(z2, new Vector3(xrand, -10, spawn_z), Quaternion.Euler(0, 180, 0));
		else if(zombie_type==2)
			Instantiate(z3, new Vector3(xrand, -10, spawn_z), Quaternion.Euler(0, 180, 0));
		else if(zombie_type==3)
			Instantiate(z4, new Vector3(xrand, -10, spawn_z), Quaternion.Euler(0, 180, 0));
		
	}
	
	
	
    void Update()
    {
		// Runs before the timeScale check so audio stays muted while frozen; Resume unmutes it
		// again.
		if(isgo || isgp)
			audio.mute=true;
		
		// Tilt help, pause and game over all set timeScale to 0, which stops movement, ammo
		// updates and scoring.
		if(Time.timeScale != 1)
			return;
		
		// The raw accelerometer value is added each frame, so a tilt of 0.5 moves 0.5 units per
		// frame.
		float tilt = Input.acceleration.x;
		if(!isgo)
		{
			var pos = player.transform.position;
			pos.z += 0.3f;
			player.transform.position = pos;
			var pos1 = player.transform.position;
			pos1.x += tilt;
			player.transform.position = pos1;
		}
		var pos2 = player.transform.position;
		// The clamp runs after game over too, and keeps x between 55 and 160.
		pos2.x = Mathf.Clamp(pos2.x, 55,160);
		player.transform.position = pos2;
		
		// With no selected weapon, the script from the last frame is kept.
		if(weaponManager.SelectedWeapon)
		weaponscript = weaponManager.SelectedWeapon.GetComponent<WeaponScript>();
		if(!weaponscript)
			return;
		
		if(weaponscript.GunType == WeaponScript.gunType.MACHINE_GUN){
			bulletsLeft = weaponscript.machineGun.bulletsLeft;
			clips = weaponscript.machineGun.clips;
		}
		if(weaponscript.GunType == WeaponScript.gunType.SHOTGUN){
			bulletsLeft = weaponscript.ShotGun.bulletsLeft;
			clips = weaponscript.ShotGun.clips;
		}
		// The grenade launcher updates only clips; bulletsLeft keeps its previous value.
		if(weaponscript.GunType == WeaponScript.gunType.GRENADE_LAUNCHER)
			clips = weaponscript.grenadeLauncher.ammoCount;
		// Miles grow 0.001 per frame; with bonus 40 and miles 2.5, points = 40 + 75 = 115.
		miles = miles + 0.001f;
		points = (int)(bonus + miles * 30);
	}
	IEnumerator game_over_function()
	{
		torch.SetActive(false);
		if(!human_kill)
			blood_local = (GameObject)Instantiate(blood);
		if(miles > b_miles)
			PlayerPrefs.SetFloat("b_miles",miles);
		
		
		// Saved ammo is set back to fixed amounts at the end of every run.
		PlayerPrefs.SetInt("deagle",60);
		PlayerPrefs.SetInt("shotgun",100);
		PlayerPrefs.SetInt("smg",128);
		PlayerPrefs.SetInt("mgun",150);
		// This run's points are added to the saved cash total.
		PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash",0)+points);
		isgo= true;
		power = 0;
		// Scaled time is still running here, so the blood shows for one second and the popup
		// follows a second later.
		yield return new WaitForSeconds(1);
		if(!human_kill)
		Destroy(blood_local);
		yield return new WaitForSeconds(1);
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.show("");
		game_over_popup = true;
		// Freezing time here also stops Update.
		Time.timeScale = 0;
		
		
	}
	/// <summary>
	/// Waits two frames before sending telterel_false, so the state set by telterel_true lasts at
	/// least one rendered frame for single-shot weapons.
	/// </summary>
	IEnumerator false_telterel1()
    {
        yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		weapon1.SendMessage("telterel_false");
    }
	/// <summary>
	/// Same two-frame delay as false_telterel1, but for weapon3.
	/// </summary>
	IEnumerator false_telterel3()
    {
        yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		weapon3.SendMessage("telterel_false");
    }
	
	
	void OnGUI()
	{
		// For a 1920x1200 screen both factors are 1.5, so every native rectangle grows by half.
		var rx = Screen.width / native_width;
		var ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
		// The chain sets priority: loading, then tilt help, then game over, then pause, then the
		// HUD.
		if(loding)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),loading);
		}
		else if(tilt_help)
		{
			GUI.DrawTexture(new Rect(0,0,native_width,native_height),tilt_help_tex);
			// An invisible full-screen button, so a tap anywhere closes the help.
			if(	GUI.Button(new Rect(0,0,native_width,native_height),"",score_style))
			{
				tilt_help = false;
				Time.timeScale = 1;
				PlayerPrefs.SetInt("fplay",5);
			}
		}
		else if(isgo){
			if(game_over_popup)
			{
				GUI.DrawTexture(new Rect(325,250,669,392),game_over);
				if(GUI.Button(new Rect(446,520,188,77),"",restart))
				{
					loding=true;
					// Reloading the scene runs Start again, which resets the statics and time
					// scale.
					Application.LoadLevel(Application.loadedLevelName);
				}
				if(GUI.Button(new Rect(700,520,188,77),"",menu))
				{
					loding = true;
					Application.LoadLevel("main_menu_2");
				}
			}
		}
		else if(isgp)
		{
			GUI.DrawTexture(new Rect(325,250,669,392),game_pause);
			if(GUI.Button(new Rect(950,220,70,70),"",resume))
			{
				Time.timeScale=1;
				isgp=false;
				if(PlayerPrefs.GetInt("music") == 0)
					audio.mute=false;
			}
			if(GUI.Button(new Rect(446,520,188,77),"",restart))
			{
				loding = true;
				Application.LoadLevel(Application.loadedLevelName);
			}
			if(GUI.Button(new Rect(700,520,188,77),"",menu))
			{
				loding = true;
				Application.LoadLevel("main_menu_2");
			}
		}
		else
		{
			// Pausing freezes time; Resume in the pause branch sets it back to 1.
			if(GUI.Button(new Rect(20,685,95,95),"",pause))
			{
				Chartboost.CBBinding.showInterstitial("Default");
				Time.timeScale = 0;
				isgp = true;
			}

	        GUI.Label(new Rect(10,10, 100, 50),"MILES"+" : "+ miles.ToString("F1")+"Yd.", miles_style);
			GUI.Label(new Rect(10,58, 100, 50),"BEST"+" : "+ b_miles.ToString("F1")+"Yd.", best_style);
	        GUI.Label(new Rect(10,100, 100, 50),"KILLS"+" : "+ kills, best_style);
			GUI.DrawTexture(new Rect(10,160,point_bg.width,point_bg.height),point_bg);
			GUI.Label(new Rect(130,176, 100, 50), points.ToString(), score_style);
			
			GUI.DrawTexture(new Rect(950,110,bullet_bg.width/1.3f,bullet_bg.height/1.3f),bullet_bg);
			GUI.Label(new Rect(1040,112, 100, 80), bulletsLeft + " | " + clips, bullets_style);
			
			GUI.DrawTexture(new Rect(1100,10,health_bg.width,health_bg.height),health_bg);
			GUI.DrawTexture(new Rect(1250-(pb_bg.width),50,10+pb_bg.width,pb_bg.height),pb_bg);
			// The fill width scales with power, so 1 draws the full bar and 0 draws nothing.
			GUI.DrawTexture(new Rect(1235-(pb.width),58,(pb.width*power),pb.height),pb);
			// Weapons 2 and 4 fire while held, and 1 and 3 fire once per click; the first active
			// weapon in this order gets the shot.
			if(weapon2.activeInHierarchy)
			{
				// RepeatButton returns true on each frame the button is held. fire_released is
				// cleared while it is held, so on the first Repaint after release telterel_false is
				// sent exactly once.
				if(GUI.RepeatButton(new Rect(1030,550,200,200),"",fire))
				{
					fire_released = false;
					weapon2.SendMessage("fire_fire");
					weapon2.SendMessage("telterel_true");
				}
				else if(Event.current.type == EventType.Repaint && fire_released == false){
	                fire_released = true;
					weapon2.SendMessage("telterel_false");
				}
			}
			else if(weapon4.activeInHierarchy)
			{
				// Same pattern as weapon2, sharing the fire_released flag.
				if(GUI.RepeatButton(new Rect(1030,550,200,200),"",fire))
				{
					fire_released = false;
					weapon4.SendMessage("fire_fire");
					weapon4.SendMessage("telterel_true");
				}
				else if(Event.current.type == EventType.Repaint && fire_released == false){
	                fire_released = true;
					weapon4.SendMessage("telterel_false");
				}
			}
			else if(GUI.Button(new Rect(1030,550,200,200),"",fire))
			if(weapon1.activeInHierarchy)
			{
				weapon1.SendMessage("fire_fire");	
				weapon1.SendMessage("telterel_true");
				StartCoroutine(false_telterel1());
			}
			else if(weapon3.activeInHierarchy)
			{
				weapon3.SendMessage("fire_fire");
				weapon3.SendMessage("telterel_true");
				StartCoroutine(false_telterel3());
			}
				
			// Reload goes to the first active weapon, checked in order from 1 to 4.
			if(GUI.Button(new Rect(1130,420,125,125),"",reload))
				if(weapon1.activeInHierarchy)
					weapon1.SendMessage("reloada");
				else if(weapon2.activeInHierarchy)
					weapon2.SendMessage("reloada");
				else if(weapon3.activeInHierarchy)
					weapon3.SendMessage("reloada");
				else if(weapon4.activeInHierarchy)
					weapon4.SendMessage("reloada");
			if(GUI.Button(new Rect(960,440,125,125),"",switch_w))
				weaponManager.switch_weapon();
		}

	}
}
