/*
 * Runs the main menu scene: a main screen, a quit dialog, a weapon shop and a loading overlay,
 * chosen each frame by the flags is_play, is_end, weapon and loading_game. Start reads saved
 * progress and settings from PlayerPrefs into fields, Update lets Escape move between screens, and
 * OnGUI draws whichever screen is active and handles its buttons. Every purchase deducts from the
 * cached cash field and writes it straight back to PlayerPrefs. For the "music" and "sound" keys,
 * 0 means on, so a fresh install, where GetInt returns 0, starts with both enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class bg_image : MonoBehaviour
{
	/// <summary>
	/// True while the weapon shop is showing; OnGUI tests it only after loading_game, is_play and
	/// is_end are all false.
	/// </summary>
	private bool weapon;

	/// <summary>
	/// Set when a locked weapon is clicked without enough cash; it takes priority over the confirm
	/// dialogs inside the shop.
	/// </summary>
	private bool no_cash;

	private bool is_play;

	private bool is_end;

	/// <summary>
	/// Once set, OnGUI draws only the loading texture and no buttons until the "play" level
	/// replaces this scene.
	/// </summary>
	private bool loading_game;

	public GameObject admob_obj;

	/// <summary>
	/// Each confirm flag opens the yes/no purchase dialog for one weapon; the click handlers set at
	/// most one of them at a time.
	/// </summary>
	private bool shotgun_confirm;

	private bool smg_confirm;

	private bool mgun_confirm;

	public Texture bg;

	public Texture cash_bg;

	public Texture shop_tex;

	public Texture deagle_tex;

	public Texture store_bg;

	public Texture weapons;

	public Texture updates;

	public Texture no_cash_tex;

	public Texture end_bg;

	public Texture load_game_tex;

	public Texture no_cash_bg;

	public Texture shotgun_confirm_tex;

	public Texture smg_confirm_tex;

	public Texture mgun_confirm_tex;

	public Texture mt7_pur;

	public Texture mp5_pur;

	public Texture stw_pur;

	public GUIStyle btn_play;

	public GUIStyle buy_btn;

	public GUIStyle BestRunLabelStyle;

	public GUIStyle CashLabelStyle;

	public GUIStyle music_on;

	public GUIStyle music_off;

	public GUIStyle sound_on;

	public GUIStyle sound_off;

	public GUIStyle yes;

	public GUIStyle no;

	public GUIStyle mt7;

	public GUIStyle mp5;

	public GUIStyle stw;

	public GUIStyle deagle_ammo;

	public GUIStyle mt7_ammo;

	public GUIStyle mp5_ammo;

	public GUIStyle stw_ammo;

	public GUIStyle play_s_btn;

	public GUIStyle back;

	public GUIStyle ok;

	/// <summary>
	/// Cached copies of the saved unlock keys: 0 means locked, and a purchase stores 1.
	/// </summary>
	private int shotgun_unlock;

	private int smg_unlock;

	private int mgun_unlock;

	/// <summary>
	/// Virtual layout size; every Rect in OnGUI is given in this 1280x800 space and scaled to the
	/// real screen.
	/// </summary>
	private float native_w;

	private float native_h;

	private float b_miles;

	private int cash;

	public AudioClip bg_music;

	public AudioClip click_sound;

	public AudioClip coins;

	public AudioClip coins2;

	public virtual void Start()
	{
		loading_game = false;
		native_w = 1280f;
		native_h = 800f;
		// GetInt returns 0 for a missing key, so music plays unless it was switched off earlier.
		if (PlayerPrefs.GetInt("music") == 0)
		{
			audio.loop = true;
			audio.clip = bg_music;
			audio.Play();
		}
		shotgun_unlock = PlayerPrefs.GetInt("shotgun_unlock", 0);
		smg_unlock = PlayerPrefs.GetInt("smg_unlock", 0);
		mgun_unlock = PlayerPrefs.GetInt("mgun_unlock", 0);
		b_miles = PlayerPrefs.GetFloat("b_miles", 0f);
		cash = PlayerPrefs.GetInt("cash", 0);
		is_play = true;
	}

	public virtual void Update()
	{
		// Escape turns the main screen into the quit dialog and returns both the quit dialog and
		// the shop to the main screen. Leaving the shop this way does not clear no_cash or the
		// confirm flags, so reopening the shop resumes whichever dialog was open.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				audio.PlayOneShot(click_sound);
			}
			if (is_play)
			{
				is_end = true;
				is_play = false;
				weapon = false;
			}
			else if (is_end)
			{
				is_end = false;
				is_play = true;
				weapon = false;
			}
			else if (weapon)
			{
				is_end = false;
				is_play = true;
				weapon = false;
			}
		}
	}

	public virtual void play_game()
	{
		// The banner is hidden before the scene load starts, while this object and admob_obj still
		// exist.
		admob_obj.SendMessage("HideBanner");
		Debug.Log("LEVEL LOAD JONAS");
		Application.LoadLevel("play");
	}

	public virtual void OnGUI()
	{
		// Screen.width is an int divided by a float, so the division is floating point: a
		// 1920x1080 screen gives 1.5 and 1.35, and the layout is stretched unevenly rather than
		// letterboxed.
		float scaleX = Screen.width / native_w;
		float scaleY = Screen.height / native_h;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scaleX, scaleY, 1f));
		GUI.DrawTexture(new Rect(0f, 0f, native_w, native_h), bg);
		// loading_game is checked first, so once Play is clicked the overlay hides every other
		// screen.
		if (loading_game)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_w, native_h), load_game_tex);
		}
		else if (is_play)
		{
			if (GUI.Button(new Rect(300f, 640f, 305f, 100f), string.Empty, btn_play))
			{
				// The flag is set before the call so that any frame drawn before the level changes
				// shows the loading texture.
				loading_game = true;
				play_game();
			}
			if (GUI.Button(new Rect(650f, 640f, 305f, 100f), string.Empty, buy_btn))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					audio.PlayOneShot(click_sound);
				}
				Debug.Log("click");
				is_play = false;
				is_end = false;
				weapon = true;
			}
			// The same Rect holds either the music_on or the music_off button, picked by the saved
			// setting; clicking flips the key and stops or restarts the looping clip.
			if (PlayerPrefs.GetInt("music") == 0)
			{
				if (GUI.Button(new Rect(1170f, 440f, 98f, 96f), string.Empty, music_on))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(click_sound);
					}
					PlayerPrefs.SetInt("music", 1);
					audio.Stop();
				}
			}
			else if (GUI.Button(new Rect(1170f, 440f, 98f, 96f), string.Empty, music_off))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					audio.PlayOneShot(click_sound);
				}
				PlayerPrefs.SetInt("music", 0);
				audio.loop = true;
				audio.clip = bg_music;
				audio.Play();
			}
			// Sound follows the same pattern as music; the click sound elsewhere plays only while
			// "sound" is 0.
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				if (GUI.Button(new Rect(1170f, 550f, 98f, 96f), string.Empty, sound_on))
				{
					PlayerPrefs.SetInt("sound", 1);
				}
			}
			else if (GUI.Button(new Rect(1170f, 550f, 98f, 96f), string.Empty, sound_off))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					audio.PlayOneShot(click_sound);
				}
				PlayerPrefs.SetInt("sound", 0);
			}
			// "F1" rounds to one decimal place, so 123.46 prints as "BEST RUN : 123.5YD.".
			GUI.Label(new Rect(20f, 710f, 305f, 100f), "BEST RUN : " + b_miles.ToString("F1") + "YD.", BestRunLabelStyle);
			GUI.DrawTexture(new Rect(1060f, 700f, cash_bg.width, cash_bg.height), cash_bg);
			GUI.Label(new Rect(1150f, 700f, 305f, 100f), cash.ToString(), CashLabelStyle);
		}
		else if (is_end)
		{
			// The dialog is centred on (640, 400), the middle of the virtual screen: a 600-wide
			// texture starts at x = 340.
			GUI.DrawTexture(new Rect(640f - end_bg.width / 2f, 400f - end_bg.height / 2f, end_bg.width, end_bg.height), end_bg);
			if (GUI.Button(new Rect(438f, 450f, 182f, 71f), string.Empty, yes))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					audio.PlayOneShot(click_sound);
				}
				Application.Quit();
			}
			if (GUI.Button(new Rect(660f, 450f, 182f, 71f), string.Empty, no))
			{
				if (PlayerPrefs.GetInt("sound") == 0)
				{
					audio.PlayOneShot(click_sound);
				}
				is_end = false;
				is_play = true;
				weapon = false;
			}
		}
		else if (weapon)
		{
			// Within the shop the no_cash message wins, then the three confirm dialogs in order,
			// and only then the store itself.
			if (no_cash)
			{
				GUI.DrawTexture(new Rect(640f - no_cash_tex.width / 2f, 400f - no_cash_tex.height / 2f, no_cash_tex.width, no_cash_tex.height), no_cash_tex);
				if (GUI.Button(new Rect(920f, 240f, 68f, 70f), string.Empty, ok))
				{
					no_cash = false;
				}
			}
			else if (shotgun_confirm)
			{
				GUI.DrawTexture(new Rect(0f, 0f, native_w, native_h), no_cash_bg);
				GUI.DrawTexture(new Rect(640f - shotgun_confirm_tex.width / 2f, 400f - shotgun_confirm_tex.height / 2f, shotgun_confirm_tex.width, shotgun_confirm_tex.height), shotgun_confirm_tex);
				if (GUI.Button(new Rect(446f, 520f, 157f, 82f), string.Empty, yes))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(coins);
					}
					// This dialog opens only after the click handler has seen cash >= 5000.
					// Reading the key back refreshes the cached unlock field, so the store draws
					// the purchased texture from the next frame on.
					PlayerPrefs.SetInt("shotgun_unlock", 1);
					cash -= 5000;
					PlayerPrefs.SetInt("cash", cash);
					shotgun_unlock = PlayerPrefs.GetInt("shotgun_unlock", 0);
					shotgun_confirm = false;
				}
				if (GUI.Button(new Rect(700f, 520f, 157f, 82f), string.Empty, no))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(click_sound);
					}
					shotgun_confirm = false;
				}
			}
			else if (smg_confirm)
			{
				GUI.DrawTexture(new Rect(0f, 0f, native_w, native_h), no_cash_bg);
				GUI.DrawTexture(new Rect(640f - smg_confirm_tex.width / 2f, 400f - smg_confirm_tex.height / 2f, smg_confirm_tex.width, smg_confirm_tex.height), smg_confirm_tex);
				if (GUI.Button(new Rect(446f, 520f, 157f, 82f), string.Empty, yes))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(coins);
					}
					PlayerPrefs.SetInt("smg_unlock", 1);
					// Same flow as the shotgun purchase at a price of 10000.
					cash -= 10000;
					PlayerPrefs.SetInt("cash", cash);
					smg_unlock = PlayerPrefs.GetInt("smg_unlock", 0);
					smg_confirm = false;
				}
				if (GUI.Button(new Rect(700f, 520f, 157f, 82f), string.Empty, no))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(click_sound);
					}
					smg_confirm = false;
				}
			}
			else if (mgun_confirm)
			{
				GUI.DrawTexture(new Rect(0f, 0f, native_w, native_h), no_cash_bg);
				GUI.DrawTexture(new Rect(640f - mgun_confirm_tex.width / 2f, 400f - mgun_confirm_tex.height / 2f, mgun_confirm_tex.width, mgun_confirm_tex.height), mgun_confirm_tex);
				if (GUI.Button(new Rect(446f, 520f, 157f, 82f), string.Empty, yes))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(coins);
					}
					PlayerPrefs.SetInt("mgun_unlock", 1);
					// Same flow at a price of 15000.
					cash -= 15000;
					PlayerPrefs.SetInt("cash", cash);
					mgun_unlock = PlayerPrefs.GetInt("mgun_unlock", 0);
					mgun_confirm = false;
				}
				if (GUI.Button(new Rect(700f, 520f, 157f, 82f), string.Empty, no))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(click_sound);
					}
					mgun_confirm = false;
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(0f, 0f, native_w, native_h), store_bg);
				GUI.DrawTexture(new Rect(20f, 20f, shop_tex.width, shop_tex.height), shop_tex);
				GUI.DrawTexture(new Rect(1060f, 20f, cash_bg.width, cash_bg.height), cash_bg);
				GUI.Label(new Rect(1150f, 25f, 305f, 100f), cash.ToString(), CashLabelStyle);
				GUI.DrawTexture(new Rect(500f, 40f, weapons.width, weapons.height), weapons);
				GUI.DrawTexture(new Rect(500f, 400f, updates.width, updates.height), updates);
				GUI.DrawTexture(new Rect(80f, 130f, deagle_tex.width, deagle_tex.height), deagle_tex);
				// Each weapon tile is a clickable button while locked and a plain purchased
				// texture once unlocked, so an owned weapon cannot be bought again.
				if (shotgun_unlock == 0)
				{
					if (GUI.Button(new Rect(400f, 130f, 217f, 241f), string.Empty, mt7))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							audio.PlayOneShot(click_sound);
						}
						// The price check decides between the confirm dialog and the no-cash
						// message; cash itself changes only when Yes is clicked.
						if (cash >= 5000)
						{
							shotgun_confirm = true;
						}
						else
						{
							no_cash = true;
						}
					}
				}
				else
				{
					GUI.DrawTexture(new Rect(400f, 130f, 217f, 241f), mt7_pur);
				}
				if (smg_unlock == 0)
				{
					if (GUI.Button(new Rect(675f, 130f, 217f, 241f), string.Empty, mp5))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							audio.PlayOneShot(click_sound);
						}
						if (cash >= 10000)
						{
							smg_confirm = true;
						}
						else
						{
							no_cash = true;
						}
					}
				}
				else
				{
					GUI.DrawTexture(new Rect(675f, 130f, 217f, 241f), mp5_pur);
				}
				if (mgun_unlock == 0)
				{
					if (GUI.Button(new Rect(950f, 130f, 217f, 241f), string.Empty, stw))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							audio.PlayOneShot(click_sound);
						}
						if (cash >= 15000)
						{
							mgun_confirm = true;
						}
						else
						{
							no_cash = true;
						}
					}
				}
				else
				{
					GUI.DrawTexture(new Rect(950f, 130f, 217f, 241f), stw_pur);
				}
				// GUI.Button is evaluated first, so the button is always drawn, but a click does
				// nothing when cash is short, and no no_cash message appears. The stored count
				// defaults to 60 before 60 is added, so the first purchase on a fresh install
				// saves 120.
				if (GUI.Button(new Rect(50f, 500f, 359f, 106f), string.Empty, deagle_ammo) && cash >= 5000)
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(coins2);
					}
					PlayerPrefs.SetInt("deagle", PlayerPrefs.GetInt("deagle", 60) + 60);
					cash -= 5000;
					PlayerPrefs.SetInt("cash", cash);
				}
				if (GUI.Button(new Rect(450f, 500f, 359f, 106f), string.Empty, mt7_ammo) && cash >= 6000)
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(coins2);
					}
					// Same pattern: default 100 plus 100 for 6000 cash.
					PlayerPrefs.SetInt("shotgun", PlayerPrefs.GetInt("shotgun", 100) + 100);
					cash -= 6000;
					PlayerPrefs.SetInt("cash", cash);
				}
				if (GUI.Button(new Rect(850f, 500f, 359f, 106f), string.Empty, mp5_ammo) && cash >= 7000)
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(coins2);
					}
					// Default 128 plus 128 for 7000 cash.
					PlayerPrefs.SetInt("smg", PlayerPrefs.GetInt("smg", 128) + 128);
					cash -= 7000;
					PlayerPrefs.SetInt("cash", cash);
				}
				if (GUI.Button(new Rect(450f, 650f, 359f, 106f), string.Empty, stw_ammo) && cash >= 8000)
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(coins2);
					}
					// Default 150 plus 150 for 8000 cash.
					PlayerPrefs.SetInt("mgun", PlayerPrefs.GetInt("mgun", 150) + 150);
					cash -= 8000;
					PlayerPrefs.SetInt("cash", cash);
				}
				if (GUI.Button(new Rect(30f, 710f, 182f, 69f), string.Empty, back))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(click_sound);
					}
					// Only is_play is set and weapon stays true, but OnGUI tests is_play first, so
					// the main screen shows, and Escape from there clears weapon.
					is_play = true;
				}
				if (GUI.Button(new Rect(1068f, 710f, 182f, 69f), string.Empty, play_s_btn))
				{
					if (PlayerPrefs.GetInt("sound") == 0)
					{
						audio.PlayOneShot(click_sound);
					}
					// Same launch path as the main screen's Play button, reachable straight from
					// the store.
					loading_game = true;
					play_game();
				}
			}
		}
	}
}
