using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes, built as Unity would load them from the editor's files. Textures, GUI styles and
/// clips are blank placeholders named after their fields.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.levels["main_menu"] = main_menu;
		Engine.levels["main_menu_2"] = main_menu_2;
		Engine.levels["play"] = play;
	}

	/// <summary>Adds a component with each of its texture, style and clip fields set to a placeholder of the field's name.</summary>
	static T add<T>(GameObject o) where T : Component, new()
	{
		T c = o.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture))
				f.SetValue(c, new Texture2D(256, 128) { name = f.Name });
			else if (f.FieldType == typeof(GUIStyle))
				f.SetValue(c, new GUIStyle { name = f.Name });
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(c, new AudioClip { name = f.Name });
		return c;
	}

	static GameObject place(string name, float x, float y, float z, Transform parent = null)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.parent = parent;
		return o;
	}

	static Collider box(GameObject o, float x, float y, float z)
	{
		Collider c = o.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		return c;
	}

	static AudioSource music(GameObject o, string clip)
	{
		AudioSource a = o.AddComponent<AudioSource>();
		a.clip = new AudioClip { name = clip };
		a.loop = a.playOnAwake = true;
		return a;
	}

	/// <summary>The admob object of both menus: the interstitial and the banner that hears HideBanner.</summary>
	static GameObject admob()
	{
		var o = new GameObject("admob");
		o.AddComponent<AdmobInterstitial>();
		o.AddComponent<AdmobBanner>();
		return o;
	}

	static void main_menu()
	{
		new GameObject("intro").AddComponent<FrameAnimation>().frames = Enumerable.Range(0, 6).Select(i => new Texture2D(1280, 800) { name = "frame" + i }).ToArray();
		var menu = new GameObject("bg_image");
		menu.AddComponent<AudioSource>();
		add<bg_image>(menu).admob_obj = admob();
		new GameObject("chartboost").AddComponent<ChartBoost>();
	}

	static void main_menu_2()
	{
		var o = new GameObject("menu");
		o.AddComponent<AudioSource>();
		add<menu>(o).admob_obj = admob();
		new GameObject("heyzap").AddComponent<HeyZap>();
	}

	/// <summary>A prefab: an object the scene keeps inactive, for Instantiate to clone.</summary>
	static GameObject prefab(string name)
	{
		var o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	static GameObject weapon(Transform manager, string name, WeaponScript.gunType type, int ammo, int clip, float rate)
	{
		GameObject o = place(name, 110, -10, 0, manager);
		WeaponScript w = o.AddComponent<WeaponScript>();
		w.GunType = type;
		w.ammo = name;
		w.ammo_default = ammo;
		WeaponScript.Gun gun = type == WeaponScript.gunType.SHOTGUN ? w.ShotGun : w.machineGun;
		gun.bulletsPerClip = clip;
		gun.fireRate = rate;
		place(name + "_flash", 110, -10, 2, o.transform).SetActive(false);
		return o;
	}

	/// <summary>A chunk of the endless track: its civilians, and the trigger at its end that moves it on.</summary>
	static GameObject chunk(int number, float z, GameObject t1, GameObject t2)
	{
		GameObject o = place("scene_" + number, 0, 0, z);
		foreach (float x in new[] { 80f, 140f })
		{
			GameObject human = place("civilian", x, -10, z + 300 + x * 2, o.transform);
			add<human_controller>(human);
			human.AddComponent<Animator>();
			human.AddComponent<AudioSource>();
			box(human, 4, 10, 2);
		}
		GameObject end = place("scene" + number + "_end", 110, -10, z + 1000, o.transform);
		box(end, 200, 40, 2);
		scene_manager manager = end.AddComponent<scene_manager>();
		manager.t1 = t1;
		manager.t2 = t2;
		return o;
	}

	static GameObject road_patch(string name, float z)
	{
		GameObject o = place(name, 110, -10, z);
		box(place(name + "_trigger", 110, -10, z + 400, o.transform), 200, 40, 2);
		return o;
	}

	static void play()
	{
		GameObject player = place("ExampleCharacter", 110, -10, 0);
		player.tag = "Player";
		box(player, 4, 10, 2);
		music(player, "gameplay_music").volume = 0.5f;
		add<gameplay_music>(player);
		GameObject manager = place("WeaponManager", 110, -10, 0, player.transform);
		manager.tag = "WeaponManager";
		manager.AddComponent<WeaponManager>();
		car_car cars = place("car_spawner", 110, -10, 0, player.transform).AddComponent<car_car>();

		var controller = new GameObject("game_controller") { tag = "game_controller" };
		music(controller, "zombie_ambience");
		game_controller game = add<game_controller>(controller);
		game.player = player;
		game.weapon1 = weapon(manager.transform, "deagle", WeaponScript.gunType.MACHINE_GUN, 60, 12, 0.3f);
		game.weapon2 = weapon(manager.transform, "smg", WeaponScript.gunType.MACHINE_GUN, 128, 32, 0.1f);
		game.weapon3 = weapon(manager.transform, "shotgun", WeaponScript.gunType.SHOTGUN, 100, 10, 0.8f);
		game.weapon4 = weapon(manager.transform, "mgun", WeaponScript.gunType.MACHINE_GUN, 150, 50, 0.08f);
		game.torch = new GameObject("torch");
		game.blood = prefab("blood");
		GameObject[] zombies = Enumerable.Range(1, 4).Select(i => prefab("Zombie" + i)).ToArray();
		foreach (GameObject z in zombies)
		{
			add<zombie_controller>(z);
			z.AddComponent<Animator>();
			z.AddComponent<AudioSource>();
			box(z, 8, 10, 2);
		}
		game.z1 = zombies[0];
		game.z2 = zombies[1];
		game.z3 = zombies[2];
		game.z4 = zombies[3];

		GameObject[] car = Enumerable.Range(1, 4).Select(i => prefab("Car" + i)).ToArray();
		foreach (GameObject c in car)
		{
			c.AddComponent<Car_Hit>();
			c.AddComponent<Rigidbody>();
			music(c, "engine");
			box(c, 6, 6, 10);
		}
		cars.car1 = car[0];
		cars.car2 = car[1];
		cars.car3 = car[2];
		cars.car4 = car[3];

		GameObject t1 = new GameObject("t1"), t2 = new GameObject("t2");
		GameObject scene_1 = chunk(1, 0, t1, t2), scene_2 = chunk(2, 1000, t1, t2);
		foreach (scene_manager end in new[] { scene_1, scene_2 }.Select(s => s.transform.GetChild(2).gameObject.GetComponent<scene_manager>()))
		{
			end.scene_1 = scene_1;
			end.scene_2 = scene_2;
		}

		GameObject patch1 = road_patch("road_patch1", 0), patch2 = road_patch("road_patch2", 800);
		patch1.transform.GetChild(0).gameObject.AddComponent<road_patch_1>().road_patch2 = patch2;
		patch2.transform.GetChild(0).gameObject.AddComponent<road_patch_2>().road_patch1 = patch1;
		GameObject road = prefab("road");
		road.transform.position = new Vector3(110, -10, 0);
		box(place("road_trigger", 110, -10, 400, road.transform), 200, 40, 2).gameObject.AddComponent<road_track>().road_1 = road;
		Object.Instantiate(road, new Vector3(110, -10, 0), Quaternion.identity);

		GameObject fade = new GameObject("fade");
		fade.AddComponent<MaterialAlphaFade>().mat = new Material { name = "fade" };
		place("fade_hides", 0, 0, 0, fade.transform);

		box(place("road_mover", 30, -10, 0), 2, 2, 2).gameObject.AddComponent<road>();
		GameObject mover = place("new", 20, -10, 0), mover_02 = place("new_02", 10, -10, 0);
		mover.AddComponent<Rigidbody>();
		mover.AddComponent<@new>();
		mover_02.AddComponent<Rigidbody>();
		mover_02.AddComponent<new_02>();
		box(mover, 2, 2, 2);
		box(mover_02, 2, 2, 2);
	}
}
