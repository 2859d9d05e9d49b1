/*
 * Draws the main menu in immediate-mode GUI, scaled from a 1280x800 layout. The isplay, isquit and
 * isweapon flags switch between the main screen, the quit dialog and the weapon shop, and loding
 * overrides all three with a loading image. Settings, cash, best distance, weapon unlocks and ammo
 * counts live in PlayerPrefs, where 0 for the music and sound keys means on. Start loads these
 * into fields, Update maps the Escape key between screens, and OnGUI draws the current screen and
 * handles clicks. Starting play hides the banner through admob_obj and loads the play scene after
 * one second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menu : MonoBehaviour
{
		public GameObject admob_obj;
		/// <summary>
		/// Design size: OnGUI scales every rect by the screen size divided by these values, so all
		/// coordinates below are in 1280x800 units.
		/// </summary>
		private float native_width = 1280;
		private float native_height = 800;
		
		private float b_miles;
		private int cash;
		/// <summary>
		/// Every screen change below sets exactly one of isplay, isquit and isweapon to true.
		/// </summary>
		private bool isplay;
		private bool isquit;
		private bool isweapon;
		private bool loding;
		/// <summary>
		/// no_cash and the three confirm flags pick a popup inside the shop screen, and no_cash is
		/// checked before the others.
		/// </summary>
		private bool no_cash;
		
		private bool smg_confirm;
		private bool shotgun_confirm;
		private bool mgun_confirm;
		
		public Texture title;
		public Texture bg;
		public Texture cash_bg;
		public Texture weapon_bg;
		public Texture fill_ammo;
		public Texture weapons;
		public Texture updates;
		public Texture deagle_pur;
		public Texture shotgun_pur;
		public Texture smg_pur;
		public Texture mgun_pur;
		public Texture loading;
		public Texture no_cash_tex;
		public Texture quit_bg;
		public Texture shotgun_confirm_tex;
		public Texture smg_confirm_tex;
		public Texture mgun_confirm_tex;

		public GUIStyle play_btn;
		public GUIStyle play_small_btn;
		public GUIStyle mgames_btn;
		public GUIStyle music_off;
		public GUIStyle music_on;
		public GUIStyle sound_on;
		public GUIStyle sound_off;
		public GUIStyle shop;
		public GUIStyle yes;
		public GUIStyle no;
		public GUIStyle ls1;
		public GUIStyle ls2;
		
		public GUIStyle deagle_ammo;
		public GUIStyle shotgun_ammo;
		public GUIStyle smg_ammo;
		public GUIStyle mgun_ammo;

		public GUIStyle shotgun_select;
		public GUIStyle smg_select;
		public GUIStyle mgun_select;
		
		public GUIStyle back;
		public GUIStyle ok;
		
		/// <summary>
		/// Cached unlock states: 0 shows a buy button, and any other value shows the owned image.
		/// </summary>
		private int shotgun_unlock;
		private int smg_unlock;
		private int mgun_unlock;
		
		public AudioClip bg_music;
		public AudioClip click_sound;
		public AudioClip coins;
		public AudioClip coins2;

		public void Start ()
		{
				// Time.timeScale is global and carries across scene loads, so this restores normal
				// speed when the menu opens.
				Time.timeScale = 1;
				
				shotgun_unlock = PlayerPrefs.GetInt ("shotgun_unlock", 0);
				smg_unlock = PlayerPrefs.GetInt ("smg_unlock", 0);
				mgun_unlock = PlayerPrefs.GetInt ("mgun_unlock", 0);
				
				b_miles = PlayerPrefs.GetFloat ("b_miles", 0);
				cash = PlayerPrefs.GetInt ("cash", 0);
				// A missing music key reads as 0, so music plays by default.
				if (PlayerPrefs.GetInt ("music") == 0) {
						audio.loop = true;
						audio.clip = bg_music;
						audio.Play ();
				}
				isplay = true;
		}

		public void Update ()
		{
				// Escape on the main screen opens the quit dialog, and on the quit dialog or shop
				// it returns to main. No popup flag is cleared here, so an open shop popup shows
				// again when the shop is reopened.
				if (Input.GetKeyUp (KeyCode.Escape)) {
						if (PlayerPrefs.GetInt ("sound") == 0)
								audio.PlayOneShot (click_sound);
						if (isplay) {
								isquit = true;
								isplay = false;
								isweapon = false;
						} else if (isquit) {
								isquit = false;
								isplay = true;
								isweapon = false;
						} else if (isweapon) {
								isquit = false;
								isplay = true;
								isweapon = false;
						}
				}
		}

		/// <summary>
		/// Runs as a coroutine from either play button: it hides the banner by SendMessage, waits
		/// one second while loding keeps the loading image up, then loads the play scene.
		/// </summary>
		public IEnumerator play_game ()
		{
				admob_obj.SendMessage ("HideBanner");
				yield return new WaitForSeconds (1);
				Application.LoadLevel ("play");
		}

		public void OnGUI ()
		{
				// Per-axis scale factors: on a 1920x1080 screen rws = 1.5 and rhs = 1.35, so a
				// rect 1280 wide fills the screen width.
				float rws = Screen.width / native_width;
				float rhs = Screen.height / native_height;
			
				GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rws, rhs, 1));
			
				// The background is drawn every frame beneath whichever screen follows.
				GUI.DrawTexture (new Rect (0, 0, native_width, native_height), bg);
			

				// loding is never cleared in this class, so the loading image stays until the
				// scene changes.
				if (loding) {
						GUI.DrawTexture (new Rect (0, 0, native_width, native_height), loading);
				} else if (isplay) {		
						// Centered horizontally, since 640 is half the design width.
						GUI.DrawTexture (new Rect (640 - title.width / 2, 120, title.width, title.height), title);

						// GUI.Button returns true only on the event that completes a click, so
						// each block runs once per click.
						if (GUI.Button (new Rect (325, 560, 305, 100), string.Empty, play_btn)) {
								loding = true;
								StartCoroutine (play_game ());
						}

						if (GUI.Button (new Rect (650, 560, 305, 100), string.Empty, mgames_btn)) {
								if (PlayerPrefs.GetInt ("sound") == 0)
										audio.PlayOneShot (click_sound);
								isplay = false;
								isquit = false;
								isweapon = true;
						}
						
						// The button shown reflects the current music setting, and a click saves
						// the opposite value and stops or restarts the looping clip at once.
						if (PlayerPrefs.GetInt ("music") == 0) {
								if (GUI.Button (new Rect (1170, 450, 98, 96), string.Empty, music_on)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (click_sound);
										PlayerPrefs.SetInt ("music", 1);
										audio.Stop ();
								}
						} else {
								if (GUI.Button (new Rect (1170, 450, 98, 96), string.Empty, music_off)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (click_sound);
										PlayerPrefs.SetInt ("music", 0);
										audio.loop = true;
										audio.clip = bg_music;
										audio.Play ();
								}
						}
						
						if (PlayerPrefs.GetInt ("sound") == 0) {
								// Turning sound off plays no click. Turning it back on checks the
								// key before it is set to 0, so that click is silent too.
								if (GUI.Button (new Rect (1170, 550, 98, 96), string.Empty, sound_on))
										PlayerPrefs.SetInt ("sound", 1);
						} else {
								if (GUI.Button (new Rect (1170, 550, 98, 96), string.Empty, sound_off)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (click_sound);
										PlayerPrefs.SetInt ("sound", 0);
								}
						}
						
						
						// Best distance is shown with one decimal, so 12.34 becomes "12.3".
						GUI.Label (new Rect (325, 670, 305, 100), ("BEST RUN : " + b_miles.ToString ("F1") + "Yd."), ls1);
						GUI.DrawTexture (new Rect (700, 680, cash_bg.width, cash_bg.height), cash_bg);
						GUI.Label (new Rect (810, 670, 305, 100), cash.ToString (), ls2);
						
				} else if (isquit) {
						// Dialog centered on the design point (640, 400).
						GUI.DrawTexture (new Rect (640 - quit_bg.width / 2, 400 - quit_bg.height / 2, quit_bg.width, quit_bg.height), quit_bg);

						// Yes quits the application, and No returns to the main screen.
						if (GUI.Button (new Rect (438, 450, 182, 71), string.Empty, yes))
								Application.Quit ();

						if (GUI.Button (new Rect (660, 450, 182, 71), string.Empty, no)) {
								if (PlayerPrefs.GetInt ("sound") == 0)
										audio.PlayOneShot (click_sound);
								isquit = false;
								isplay = true;
								isweapon = false;
						}
				} else if (isweapon) {
						// Only one popup is drawn, tested in the order no_cash, shotgun, smg,
						// mgun, and the shop grid is drawn only when none of them is set.
						if (no_cash) {
								GUI.DrawTexture (new Rect (640 - no_cash_tex.width / 2, 400 - no_cash_tex.height / 2, no_cash_tex.width, no_cash_tex.height), no_cash_tex);

								if (GUI.Button (new Rect (545, 500, 190, 81), string.Empty, ok))
										no_cash = false;
			
						} else if (shotgun_confirm) {
								GUI.DrawTexture (new Rect (640 - shotgun_confirm_tex.width / 2, 400 - shotgun_confirm_tex.height / 2, shotgun_confirm_tex.width, shotgun_confirm_tex.height), shotgun_confirm_tex);

								// Confirming subtracts the price from cash and saves the unlock
								// and the cash. It then re-reads the unlock so the grid shows the
								// owned image; the price was checked against cash when the popup
								// opened.
								if (GUI.Button (new Rect (310, 450, 182, 71), string.Empty, yes)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (coins);
										PlayerPrefs.SetInt ("shotgun_unlock", 1);
										cash -= 5000;
										PlayerPrefs.SetInt ("cash", cash);
										shotgun_unlock = PlayerPrefs.GetInt ("shotgun_unlock", 0);
										shotgun_confirm = false;
								}
				
								if (GUI.Button (new Rect (530, 450, 182, 71), string.Empty, no)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (click_sound);
										shotgun_confirm = false;
								}
						} else if (smg_confirm) {
								GUI.DrawTexture (new Rect (640 - smg_confirm_tex.width / 2, 400 - smg_confirm_tex.height / 2, smg_confirm_tex.width, smg_confirm_tex.height), smg_confirm_tex);

								// Same sequence for the smg, at a price of 10000.
								if (GUI.Button (new Rect (310, 450, 182, 71), string.Empty, yes)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (coins);
										PlayerPrefs.SetInt ("smg_unlock", 1);
										cash -= 10000;
										PlayerPrefs.SetInt ("cash", cash);
										smg_unlock = PlayerPrefs.GetInt ("smg_unlock", 0);
										smg_confirm = false;
								}
				
								if (GUI.Button (new Rect (530, 450, 182, 71), string.Empty, no)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (click_sound);
										smg_confirm = false;
								}
						} else if (mgun_confirm) {
								GUI.DrawTexture (new Rect (640 - mgun_confirm_tex.width / 2, 400 - mgun_confirm_tex.height / 2, mgun_confirm_tex.width, mgun_confirm_tex.height), mgun_confirm_tex);

								// Same sequence for the mgun, at a price of 15000.
								if (GUI.Button (new Rect (310, 450, 182, 71), string.Empty, yes)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (coins);
										PlayerPrefs.SetInt ("mgun_unlock", 1);
										cash -= 15000;
										PlayerPrefs.SetInt ("cash", cash);
										mgun_unlock = PlayerPrefs.GetInt ("mgun_unlock", 0);
										mgun_confirm = false;
								}
				
								if (GUI.Button (new Rect (530, 450, 182, 71), string.Empty, no)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (click_sound);
										mgun_confirm = false;
								}
						} else {

								// Shop grid, drawn only when no popup is open.
								GUI.DrawTexture (new Rect (0, 0, native_width, native_height), weapon_bg);

								GUI.DrawTexture (new Rect (20, 20, cash_bg.width, cash_bg.height), cash_bg);
								GUI.Label (new Rect (130, 10, 305, 100), cash.ToString (), ls2);
			
								GUI.DrawTexture (new Rect (199, 120, weapons.width, weapons.height), weapons);
								GUI.DrawTexture (new Rect (839, 120, updates.width, updates.height), updates);
			
								// Centered on x = 960, the middle of the right half of the layout.
								GUI.DrawTexture (new Rect (960 - fill_ammo.width / 2, 205, fill_ammo.width, fill_ammo.height), fill_ammo);
			
								GUI.DrawTexture (new Rect (98, 210, deagle_pur.width, deagle_pur.height), deagle_pur);

								// Each locked weapon is a button that opens its confirm popup if
								// cash covers the price (5000, 10000 or 15000), otherwise the
								// no-cash popup. An owned weapon is drawn as a plain image in the
								// same rect.
								if (shotgun_unlock == 0) {
										if (GUI.Button (new Rect (325, 210, 217, 241), string.Empty, shotgun_select)) {
												if (PlayerPrefs.GetInt ("sound") == 0)
														audio.PlayOneShot (click_sound);
												if (cash >= 5000)
														shotgun_confirm = true;
												else
														no_cash = true;
										}
								} else {		
										GUI.DrawTexture (new Rect (325, 210, 217, 241), shotgun_pur);
								}

								if (smg_unlock == 0) {
										if (GUI.Button (new Rect (98, 461, 217, 241), string.Empty, smg_select)) {
												if (PlayerPrefs.GetInt ("sound") == 0)
														audio.PlayOneShot (click_sound);
												if (cash >= 10000)
														smg_confirm = true;
												else
														no_cash = true;
										}
								} else {
										GUI.DrawTexture (new Rect (98, 461, 217, 241), smg_pur);
								}
			
								if (mgun_unlock == 0) {
										if (GUI.Button (new Rect (325, 461, 217, 241), string.Empty, mgun_select)) {
												if (PlayerPrefs.GetInt ("sound") == 0)
														audio.PlayOneShot (click_sound);
												if (cash >= 15000)
														mgun_confirm = true;
												else
														no_cash = true;
										}
								} else {
										GUI.DrawTexture (new Rect (325, 461, 217, 241), mgun_pur);
								}
			
								// Ammo is bought at once with no popup, and each purchase adds one
								// pack to the saved count. A missing key counts as one pack
								// already held, so a first deagle buy with no saved key stores 60
								// + 60 = 120.
								if (GUI.Button (new Rect (780, 255, 359, 106), string.Empty, deagle_ammo))
										if (cash >= 5000) {
												if (PlayerPrefs.GetInt ("sound") == 0)
														audio.PlayOneShot (coins2);
												PlayerPrefs.SetInt ("deagle", PlayerPrefs.GetInt ("deagle", 60) + 60);
												cash -= 5000;
												PlayerPrefs.SetInt ("cash", cash);
										} else
												no_cash = true;
			
								// Packs are 100 shotgun rounds for 6000, 128 smg rounds for 7000
								// and 150 mgun rounds for 8000.
								if (GUI.Button (new Rect (780, 371, 359, 106), string.Empty, shotgun_ammo))
										if (cash >= 6000) {
												if (PlayerPrefs.GetInt ("sound") == 0)
														audio.PlayOneShot (coins2);
												PlayerPrefs.SetInt ("shotgun", PlayerPrefs.GetInt ("shotgun", 100) + 100);
												cash -= 6000;
												PlayerPrefs.SetInt ("cash", cash);
										} else
												no_cash = true;
			
								if (GUI.Button (new Rect (780, 487, 359, 106), string.Empty, smg_ammo))
										if (cash >= 7000) {
												if (PlayerPrefs.GetInt ("sound") == 0)
														audio.PlayOneShot (coins2);
												PlayerPrefs.SetInt ("smg", PlayerPrefs.GetInt ("smg", 128) + 128);
												cash -= 7000;
												PlayerPrefs.SetInt ("cash", cash);
										} else
												no_cash = true;
			
								if (GUI.Button (new Rect (780, 603, 359, 106), string.Empty, mgun_ammo))
										if (cash >= 8000) {
												if (PlayerPrefs.GetInt ("sound") == 0)
														audio.PlayOneShot (coins2);
												PlayerPrefs.SetInt ("mgun", PlayerPrefs.GetInt ("mgun", 150) + 150);
												cash -= 8000;
												PlayerPrefs.SetInt ("cash", cash);
										} else
												no_cash = true;
			
								// Back returns to the main screen; no popup is open here, since
								// this branch runs only when none is set.
								if (GUI.Button (new Rect (30, 710, 182, 69), string.Empty, back)) {
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (click_sound);
										isquit = false;
										isplay = true;
										isweapon = false;
								}
			
			
								// Starts the game from the shop in the same way as the main Play
								// button.
								if (GUI.Button (new Rect (1068, 710, 182, 69), string.Empty, play_small_btn)) {		
										if (PlayerPrefs.GetInt ("sound") == 0)
												audio.PlayOneShot (click_sound);
										loding = true;
										StartCoroutine (play_game ());
								}
						}
				}
		}
}
