using UnityEngine;

/// <summary>
/// One of the player's weapons. At Start it reads its ammunition from PlayerPrefs (ammo, or
/// ammo_default when unset), loads one clip into bulletsLeft and keeps the rest in clips.
/// </summary>
[System.Serializable]
public class WeaponScript : MonoBehaviour
{
	public enum gunType { MACHINE_GUN, SHOTGUN, GRENADE_LAUNCHER }

	[System.Serializable]
	public class Gun
	{
		public int bulletsPerClip;
		public int bulletsLeft;
		// Rounds in reserve, not whole clips.
		public int clips;
		public float fireRate;
	}

	[System.Serializable]
	public class Launcher
	{
		public int ammoCount;
	}

	public gunType GunType;
	public Gun machineGun = new Gun();
	public Gun ShotGun = new Gun();
	public Launcher grenadeLauncher = new Launcher();
	public string ammo;
	public int ammo_default;
	public float range = 300;
	private float next_fire;

	public void Start ()
	{
		Gun gun = gun_now ();
		int rounds = PlayerPrefs.GetInt (ammo, ammo_default);
		gun.bulletsLeft = Mathf.Min (rounds, gun.bulletsPerClip);
		gun.clips = rounds - gun.bulletsLeft;
	}

	Gun gun_now ()
	{
		return GunType == gunType.SHOTGUN ? ShotGun : machineGun;
	}

	/// <summary>
	/// With a round loaded and the fire interval passed, spends the round and casts a ray ahead;
	/// what it hits gets hit_fire.
	/// </summary>
	public void fire_fire ()
	{
		Gun gun = gun_now ();
		if (gun.bulletsLeft <= 0 || Time.time < next_fire)
			return;
		gun.bulletsLeft--;
		next_fire = Time.time + gun.fireRate;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, new Vector3 (0, 0, 1), out hit, range))
			hit.collider.gameObject.SendMessage ("hit_fire", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Fills the clip from the reserve, as far as the reserve goes.</summary>
	public void reloada ()
	{
		Gun gun = gun_now ();
		int take = Mathf.Min (gun.bulletsPerClip - gun.bulletsLeft, gun.clips);
		gun.bulletsLeft += take;
		gun.clips -= take;
	}

	// The muzzle flash is the weapon's first child.
	public void telterel_true ()
	{
		transform.GetChild (0).gameObject.SetActive (true);
	}

	public void telterel_false ()
	{
		transform.GetChild (0).gameObject.SetActive (false);
	}
}
