/*
 * Checks the player's weapons in the play scene by tapping fire, reload and switch. It then reads
 * the HUD's clip | reserve label, the selected weapon, and the static bonus and kill counts of
 * game_controller.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : Session
{
	const string fire = "tap 1130 650", reload = "tap 1190 480", switch_weapon = "tap 1020 500";

	[Fact]
	public void a_clip_is_loaded_from_the_stored_ammunition_and_reload_fills_it_from_the_reserve()
	{
		PlayerPrefs.SetInt("deagle", 14);
		play();
		// 14 stored rounds load 12 into the clip and leave 2 in reserve; reload tops up the clip
		// only from what is left.
		Assert.Contains("label \"12 | 2\"", shown);
		for (int i = 0; i < 3; i++)
		{
			run(fire);
			run("frames 20");
		}
		Assert.Contains("label \"9 | 2\"", shown);
		run(reload);
		Assert.Contains("label \"11 | 0\"", run("frames 1"));
		run(reload);
		Assert.Contains("label \"11 | 0\"", run("frames 1"));
	}

	[Fact]
	public void a_shot_hits_the_zombie_ahead_twice_for_a_kill_and_a_dead_zombie_scores_nothing()
	{
		play();
		zombie(110, 30);
		run("frames 1");
		run(fire);
		// Each hit scores 10 and the kill adds 30 more, making 40; shooting the dead zombie adds
		// nothing.
		Assert.Equal(10, game_controller.bonus);
		Assert.Contains("label \"11 | 48\"", run("frames 20"));
		run(fire);
		Assert.Equal(40, game_controller.bonus);
		Assert.Equal(1, game_controller.kills);
		run("frames 20");
		run(fire);
		Assert.Equal(40, game_controller.bonus);
	}

	[Fact]
	public void an_empty_clip_fires_nothing()
	{
		PlayerPrefs.SetInt("deagle", 1);
		play();
		zombie(110, 30);
		run("frames 1");
		run(fire);
		run("frames 20");
		run(fire);
		// One stored round fires once, so the second tap scores nothing.
		Assert.Equal(10, game_controller.bonus);
		Assert.Contains("label \"0 | 0\"", run("frames 1"));
	}

	[Fact]
	public void switch_passes_over_a_weapon_not_bought_and_wraps_round()
	{
		PlayerPrefs.SetInt("shotgun_unlock", 1);
		play();
		WeaponManager manager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
		Assert.Equal("deagle", manager.SelectedWeapon.name);
		run(switch_weapon);
		Assert.Equal("shotgun", manager.SelectedWeapon.name);
		// With only the shotgun bought besides the deagle, switch goes straight to it and leaves
		// the other weapon objects off, then wraps back to the deagle.
		Assert.False(game.weapon1.activeSelf || game.weapon2.activeSelf || game.weapon4.activeSelf);
		Assert.Contains("label \"10 | 90\"", run("frames 1"));
		run(switch_weapon);
		Assert.Equal("deagle", manager.SelectedWeapon.name);
	}
}
