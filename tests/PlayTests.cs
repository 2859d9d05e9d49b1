/*
 * Plays the play scene and checks the player's run, zombies, civilians, cars, weapon fire, pause,
 * game over and the track that is moved on ahead of him. Tests create or move objects directly
 * between frames. They then read positions, Animator flags, the static fields of game_controller,
 * PlayerPrefs and the text of the last frame. Most start with play, so the tilt help does not
 * freeze the game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Session
{
	/// <summary>
	/// Screen points of fire and pause, and of the restart and menu buttons shared by the pause and
	/// game over popups.
	/// </summary>
	const string fire = "tap 1130 650", pause = "tap 60 730", restart = "tap 540 558", to_menu = "tap 794 558";

	[Fact]
	public void first_play_stops_for_the_tilt_help_until_a_tap_and_then_never_again()
	{
		open("play");
		// With fplay unset the help shows and timeScale is 0; the tap resumes the game and stores
		// 5, so the next open skips the help.
		Assert.Contains("texture tilt_help_tex", run("frames 120"));
		Assert.Equal(0, Time.timeScale);
		run("tap 600 400");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(5, PlayerPrefs.GetInt("fplay"));
		open("play");
		Assert.DoesNotContain("tilt_help_tex", run("frames 150"));
	}

	[Fact]
	public void the_player_runs_ahead_tilt_steers_him_between_55_and_160_and_the_hud_shows()
	{
		PlayerPrefs.SetInt("music", 1);
		play();
		Assert.DoesNotContain("playing: gameplay_music", shown);
		run("tilt 2");
		run("frames 40");
		// A tilt of 2 pins x to the 160 edge within 40 frames, and -3 pins it to 55. A z of 12.2
		// to 12.4 is about 0.3 a frame over 41 frames, one more than the 40 run here.
		Assert.Equal(160, player.transform.position.x);
		Assert.InRange(player.transform.position.z, 12.2f, 12.4f);
		run("tilt -3");
		run("frames 40");
		Assert.Equal(55, player.transform.position.x);
		// 12 | 48 is the deagle's clip and reserve when no deagle ammunition is stored.
		foreach (string hud in new[] { "label \"MILES : 0.1Yd.\"", "label \"BEST : 0.0Yd.\"", "label \"KILLS : 0\"", "label \"12 | 48\"", "texture pb " })
			Assert.Contains(hud, shown);
	}

	[Fact]
	public void zombies_appear_150_ahead_walk_at_the_player_stop_to_attack_and_go_once_passed()
	{
		play();
		run("frames 60");
		GameObject first = clones("Zombie").Single();
		Assert.InRange(first.transform.position.z - player.transform.position.z, 149.6f, 150);
		run("frames 43");
		Assert.Equal(2, clones("Zombie").Length);
		// The gap closes by more than 0.3 a frame, the player's own speed, so the zombie is
		// walking toward him.
		Assert.True(first.transform.position.z < player.transform.position.z + 150 - 43 * 0.3f);
		// Both are 30 ahead; z is at x 110 and aside is at x 150.
		GameObject z = zombie(110, 30), aside = zombie(150, 30);
		run("frames 30");
		float stopped = z.transform.position.z;
		run("frames 10");
		Assert.Equal(stopped, z.transform.position.z);
		Assert.True(z.GetComponent<Animator>().GetBool("attack"));
		// Only z stops and attacks; aside walks on past where z stopped.
		Assert.True(aside.transform.position.z < stopped - 4);
		Assert.False(aside.GetComponent<Animator>().GetBool("attack"));
		// Put 1 behind the player, a zombie is destroyed on the next frame, and a destroyed object
		// then tests as false.
		z.transform.position = new Vector3(150, -10, player.transform.position.z - 1);
		run("frames 1");
		Assert.False(z);
	}

	[Fact]
	public void an_automatic_weapon_fires_while_held_with_its_flash_and_holds_the_ammunition_bought()
	{
		PlayerPrefs.SetInt("smg_unlock", 1);
		PlayerPrefs.SetInt("smg", 200);
		play();
		run("tap 1020 500");
		run("hold 1130 650 30");
		// The flash is the first child of weapon2: it is on while fire is held and off one frame
		// after release.
		GameObject flash = game.weapon2.transform.GetChild(0).gameObject;
		Assert.True(flash.activeSelf);
		Assert.Contains("label \"27 | 168\"", run("frames 1"));
		Assert.False(flash.activeSelf);
	}

	[Fact]
	public void civilians_walk_at_the_player_call_for_help_once_and_go_80_behind()
	{
		play();
		GameObject civilian = Engine.objects.Last(o => o.name == "civilian");
		float z = civilian.transform.position.z;
		run("frames 10");
		// Over 10 frames the civilian comes 8 closer, which is 0.8 a frame.
		Assert.Equal(z - 8, civilian.transform.position.z, 2);
		civilian.transform.position = new Vector3(110, -10, player.transform.position.z + 19);
		// At 19 ahead the help call sounds once only; at 79 behind, the civilian is destroyed
		// within 2 frames.
		Assert.Contains("sound: help", run("frames 1"));
		Assert.DoesNotContain("sound: help", run("frames 5"));
		civilian.transform.position = new Vector3(140, -10, player.transform.position.z - 79);
		run("frames 2");
		Assert.False(civilian);
	}

	[Fact]
	public void shooting_a_civilian_sounds_the_hit_and_death_and_ends_the_run_without_blood()
	{
		play();
		Engine.objects.First(o => o.name == "civilian").transform.position = new Vector3(110, -10, player.transform.position.z + 30);
		run(fire);
		Assert.Contains("sound: hit", shown);
		Assert.Contains("sound: dead", shown);
		Assert.True(game_controller.isgo);
		// One shot kills a civilian and ends the run without making a blood clone.
		Assert.Empty(clones("blood"));
	}

	[Fact]
	public void a_zombie_that_reaches_the_player_ends_the_run_and_stores_points_as_cash()
	{
		PlayerPrefs.SetInt("deagle", 200);
		PlayerPrefs.SetInt("cash", 100);
		play();
		zombie(110, 30);
		run("frames 1");
		run(fire);
		run("frames 100");
		Assert.True(game_controller.isgo);
		Assert.Single(clones("blood"));
		Assert.Equal(60, PlayerPrefs.GetInt("deagle"));
		// Cash gains 10 for the one hit plus a tenth of the distance run, truncated; the range
		// also allows one less than that.
		int points = (int)(10 + player.transform.position.z / 10);
		Assert.InRange(PlayerPrefs.GetInt("cash"), 100 + points - 1, 100 + points);
		Assert.True(PlayerPrefs.GetFloat("b_miles") > 0);
		// After 60 more frames the blood is gone, the fade is showing and fade_hides no longer
		// exists. After 60 more, the game over popup and its ad appear and the game freezes.
		run("frames 60");
		Assert.Empty(clones("blood"));
		Assert.True(GameObject.Find("fade").GetComponent<MaterialAlphaFade>().mat.color.a > 0);
		Assert.Null(GameObject.Find("fade_hides"));
		run("frames 60");
		Assert.Contains("ad: heyzap interstitial", shown);
		Assert.Contains("texture game_over", shown);
		Assert.Equal(0, Time.timeScale);

		run(restart);
		Assert.Contains("scene play", shown);
		run("frames 1");
		// isgo is static, so this checks that it reads false again once the reloaded scene has run
		// a frame.
		Assert.False(game_controller.isgo);
		// A zombie 1 ahead ends this second run, and 122 frames are enough for its popup to appear
		// before the menu button is tapped.
		zombie(110, 1);
		run("frames 122");
		run(to_menu);
		Assert.Contains("scene main_menu_2", shown);
		Assert.Contains("label \"" + PlayerPrefs.GetInt("cash") + "\"", run("frames 1"));
	}

	[Fact]
	public void a_dying_zombie_ends_no_run()
	{
		play();
		// A zombie whose Animator is dying reaches the player without ending the run.
		zombie(110, 1).GetComponent<Animator>().SetBool("death", true);
		run("frames 5");
		Assert.False(game_controller.isgo);
	}

	[Fact]
	public void pause_shows_an_ad_and_the_popup_whose_resume_restart_and_menu_work()
	{
		play();
		run(pause);
		Assert.Contains("ad: chartboost interstitial Default", shown);
		Assert.Contains("texture game_pause", shown);
		Assert.Equal(0, Time.timeScale);
		// Resume at 985 255 brings back the fire button and the ambience and sets timeScale back
		// to 1.
		Assert.Contains("button fire", run("tap 985 255"));
		Assert.Contains("playing: zombie_ambience", shown);
		Assert.Equal(1, Time.timeScale);
		run(pause);
		Assert.Contains("scene play", run(restart));
		run("frames 1");
		run(pause);
		Assert.Contains("scene main_menu_2", run(to_menu));
	}

	[Fact]
	public void cars_come_at_the_player_sounding_their_engine_stop_at_a_zombie_and_go_after_11_seconds()
	{
		play();
		// safely clears zombies each frame so none ends the run; by then exactly one car is 195 to
		// 200 ahead, moving at -50 in z.
		safely(241);
		GameObject car = clones("Car").Single();
		Assert.InRange(car.transform.position.z - player.transform.position.z, 195, 200);
		Assert.Contains("playing: engine volume 1", run("frames 1"));
		Assert.Equal(-50, car.GetComponent<Rigidbody>().velocity.z);
		// The zombie goes in the car's lane, 3 nearer the player than the car.
		zombie(car.transform.position.x, car.transform.position.z - player.transform.position.z - 3);
		run("frames 2");
		Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
		Assert.True(car.GetComponent<AudioSource>().mute);
		// With the 3 frames run since the car was found, this makes 660 frames, which is 11
		// seconds at 60 frames a second.
		safely(11 * 60 - 3);
		Assert.False(car);
	}

	[Fact]
	public void the_track_moves_its_patches_roads_and_chunks_ahead_of_the_player()
	{
		play();
		// Each jump in z plus 10 frames of running passes a point where a piece is moved ahead.
		// Near 400 the roads stand at 0 and 800. Near 1000 scene_1 goes to 2000 and exactly one of
		// t1 and t2 is active. Near 1200 road_patch1 goes to 1600 and a third road appears.
		player.transform.position = new Vector3(110, -10, 398);
		safely(10);
		Assert.Equal(new[] { 0f, 800f }, clones("road").Select(r => r.transform.position.z));
		player.transform.position = new Vector3(110, -10, 997);
		safely(10);
		Assert.Equal(2000, GameObject.Find("scene_1").transform.position.z);
		scene_manager end = GameObject.Find("scene1_end").GetComponent<scene_manager>();
		Assert.NotEqual(end.t1.activeSelf, end.t2.activeSelf);
		player.transform.position = new Vector3(110, -10, 1197);
		safely(10);
		Assert.Equal(1600, GameObject.Find("road_patch1").transform.position.z);
		Assert.Equal(3, clones("road").Length);
	}

	[Fact]
	public void road_new_and_new_02_move_as_their_scripts_say()
	{
		play();
		GameObject mover = GameObject.Find("new"), mover_02 = GameObject.Find("new_02");
		mover.GetComponent<Rigidbody>().velocity = mover_02.GetComponent<Rigidbody>().velocity = Vector3.zero;
		float z_02 = mover_02.transform.position.z;
		run("frames 60");
		// With both velocities zeroed, road_mover still covers 0.4 a frame over 61 frames, one
		// more than run here, and new still ends at 10 + 10/60. new_02 stays where it was.
		Assert.Equal(61 * 0.4f, GameObject.Find("road_mover").transform.position.z, 2);
		Assert.Equal(10 + 10f / 60, mover.transform.position.z, 2);
		Assert.Equal(z_02, mover_02.transform.position.z);
	}
}
