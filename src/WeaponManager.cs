using UnityEngine;

/// <summary>
/// Holds the player's weapons as its children, in game_controller's order: deagle, smg, shotgun,
/// mgun. Only the selected one is active. A weapon is owned when its unlock is stored in
/// PlayerPrefs; the deagle, with no unlock, always is.
/// </summary>
[System.Serializable]
public class WeaponManager : MonoBehaviour
{
	public GameObject SelectedWeapon;
	public string[] unlocks = { "", "smg_unlock", "shotgun_unlock", "mgun_unlock" };
	private int selected;

	public void Start ()
	{
		select (0);
	}

	/// <summary>Moves to the next owned weapon, wrapping round.</summary>
	public void switch_weapon ()
	{
		int next = selected;
		do
			next = (next + 1) % transform.childCount;
		while (unlocks [next] != "" && PlayerPrefs.GetInt (unlocks [next], 0) == 0);
		select (next);
	}

	void select (int index)
	{
		selected = index;
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild (i).gameObject.SetActive (i == index);
		SelectedWeapon = transform.GetChild (index).gameObject;
	}
}
