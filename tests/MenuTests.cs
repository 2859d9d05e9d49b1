/*
 * Drives both main menu scenes and checks the text each command returns, which lists that frame's
 * sounds, ads, textures, labels and buttons, along with the PlayerPrefs left behind. Each theory
 * runs once per scene name. menu records the name so that tap can turn a button name into the
 * point where that scene draws it. Prices are checked only through the cash and ammunition stored
 * after a tap.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Both main menus: bg_image on main_menu and menu on main_menu_2.</summary>
public class MenuTests : Session
{
	/// <summary>
	/// Keys are a scene name, a space and a button name. Values are the "x y" point that a tap
	/// command takes, except under smg_art, which holds the texture shown once the smg is bought.
	/// </summary>
	static readonly Dictionary<string, string> at = new Dictionary<string, string>
	{
		["main_menu play"] = "450 690", ["main_menu_2 play"] = "450 610",
		["main_menu shop"] = "800 690", ["main_menu_2 shop"] = "800 610",
		["main_menu smg"] = "780 250", ["main_menu_2 smg"] = "200 580",
		["main_menu mgun"] = "1050 250", ["main_menu_2 mgun"] = "430 580",
		["main_menu ok"] = "950 270", ["main_menu_2 ok"] = "640 540",
		["main_menu buy"] = "520 560", ["main_menu_2 buy"] = "400 485",
		["main_menu cancel"] = "770 560", ["main_menu_2 cancel"] = "620 485",
		["main_menu deagle_ammo"] = "200 550", ["main_menu_2 deagle_ammo"] = "950 300",
		["main_menu smg_ammo"] = "1000 550", ["main_menu_2 smg_ammo"] = "950 540",
		["main_menu mgun_ammo"] = "600 700", ["main_menu_2 mgun_ammo"] = "950 650",
		["main_menu smg_art"] = "mp5_pur", ["main_menu_2 smg_art"] = "smg_pur",
	};

	string scene;

	string menu(string name)
	{
		scene = name;
		return open(name);
	}

	/// <summary>
	/// Needs menu to have run first so that scene is set; an unknown button throws
	/// KeyNotFoundException from the dictionary.
	/// </summary>
	string tap(string button) { return run("tap " + at[scene + " " + button]); }

	[Theory]
	[InlineData("main_menu", "BEST RUN : 12.3YD.", "chartboost interstitial Default")]
	[InlineData("main_menu_2", "BEST RUN : 12.3Yd.", "heyzap interstitial")]
	public void opening_shows_best_run_and_cash_plays_the_music_and_the_ads(string name, string best, string ad)
	{
		// 12.34 is shown as 12.3, with the unit spelled differently in the two menus.
		PlayerPrefs.SetFloat("b_miles", 12.34f);
		PlayerPrefs.SetInt("cash", 700);
		menu(name);
		Assert.Contains("sound: bg_music", shown);
		Assert.Contains("playing: bg_music", shown);
		Assert.Contains("ad: " + ad, shown);
		Assert.Contains("ad: admob interstitial", shown);
		// Only main_menu animates its background: it starts on frame0 and has reached frame5 after
		// 40 frames.
		Assert.Equal(name == "main_menu", shown.Contains("texture frame0"));
		run("frames 40");
		Assert.Contains("label \"" + best + "\"", shown);
		Assert.Contains("label \"700\"", shown);
		Assert.Equal(name == "main_menu", shown.Contains("texture frame5") && !shown.Contains("texture frame0"));
	}

	[Theory]
	[InlineData("main_menu")]
	[InlineData("main_menu_2")]
	public void the_music_and_sound_buttons_store_their_settings(string name)
	{
		menu(name);
		// A stored 1 means off: the first tap stores 1 and bg_music stops, and the second stores 0
		// and starts it again.
		run("tap 1200 490");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Contains("sound: click_sound", shown);
		Assert.DoesNotContain("playing: bg_music", shown);
		run("tap 1200 490");
		Assert.Equal(0, PlayerPrefs.GetInt("music"));
		Assert.Contains("playing: bg_music", shown);
		run("tap 1200 600");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// With sound stored as 1, a click no longer plays click_sound.
		Assert.DoesNotContain("sound: click_sound", run("tap 1200 490"));
	}

	[Theory]
	[InlineData("main_menu")]
	[InlineData("main_menu_2")]
	public void the_back_key_asks_to_quit_no_returns_and_yes_ends(string name)
	{
		menu(name);
		run("back");
		// Only main_menu shows an interstitial when the quit question opens.
		Assert.Equal(name == "main_menu", shown.Contains("ad: chartboost interstitial"));
		Assert.Contains("button yes", shown);
		// 750 485 is no and brings back the menu's music button; 500 485 below is yes.
		Assert.Contains("button music_on", run("tap 750 485"));
		run("back");
		run("tap 500 485");
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData("main_menu")]
	[InlineData("main_menu_2")]
	public void the_shop_sells_a_weapon_for_the_cash_there_is(string name)
	{
		PlayerPrefs.SetInt("cash", 14000);
		menu(name);
		tap("shop");
		// With 14000 cash the machine gun is out of reach, while buying the smg leaves 4000, so
		// the smg costs 10000.
		Assert.Contains("texture no_cash_tex", tap("mgun"));
		Assert.DoesNotContain("no_cash_tex", tap("ok"));
		Assert.Contains("texture smg_confirm_tex", tap("smg"));
		Assert.DoesNotContain("smg_confirm_tex", tap("cancel"));
		tap("smg");
		Assert.Contains("texture " + at[scene + " smg_art"], tap("buy"));
		Assert.Equal(4000, PlayerPrefs.GetInt("cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("smg_unlock"));
		Assert.Contains("label \"4000\"", run("tap 100 740"));
		Assert.Contains("button music_on", shown);
	}

	[Theory]
	[InlineData("main_menu")]
	[InlineData("main_menu_2")]
	public void ammunition_adds_a_default_amount_for_its_price(string name)
	{
		PlayerPrefs.SetInt("cash", 12000);
		menu(name);
		tap("shop");
		tap("deagle_ammo");
		Assert.Equal(120, PlayerPrefs.GetInt("deagle"));
		tap("smg_ammo");
		Assert.Equal(256, PlayerPrefs.GetInt("smg"));
		// 120 deagle and 256 smg rounds together spend exactly the 12000 given.
		Assert.Equal(0, PlayerPrefs.GetInt("cash"));
		// Only main_menu_2 shows no_cash_tex for machine gun ammunition with no cash left; in both
		// scenes mgun stays unset, so GetInt returns the -1 default.
		Assert.Equal(name == "main_menu_2", tap("mgun_ammo").Contains("texture no_cash_tex"));
		Assert.Equal(-1, PlayerPrefs.GetInt("mgun", -1));
	}

	[Theory]
	[InlineData("main_menu", false)]
	[InlineData("main_menu", true)]
	[InlineData("main_menu_2", false)]
	[InlineData("main_menu_2", true)]
	public void play_shows_the_loading_screen_hides_the_banner_and_loads_play(string name, bool from_shop)
	{
		menu(name);
		if (from_shop)
			tap("shop");
		// 1150 740 is the play button inside the shop.
		run(from_shop ? "tap 1150 740" : "tap " + at[scene + " play"]);
		Assert.Contains(name == "main_menu" ? "texture load_game_tex" : "texture loading", shown);
		Assert.Contains("ad: admob banner hidden", shown);
		// main_menu_2 stays on its loading screen for at least 58 frames; main_menu loads play
		// within 3.
		if (name == "main_menu_2")
			Assert.Contains("scene main_menu_2", run("frames 58"));
		Assert.Contains("scene play", run("frames 3"));
	}
}
