using UnityEngine;

public class human_controller : MonoBehaviour
{
	public GameObject player;
	private Animator anim;
    public AudioClip hit;
	public AudioClip help;
	private bool see_bool;
	
    void Start()
    {
		player = GameObject.Find("ExampleCharacter");
		anim = gameObject.GetComponent("Animator") as Animator;
    }
    
    void Update()
    {
		if(Time.timeScale != 1)
			return;
		// Civilians more than 80 units behind the player are removed. Otherwise each one moves 0.8
		// per frame toward the player.
		if(player.transform.position.z-80 > transform.position.z)
			Destroy(gameObject);
		else{
			var pos = transform.position;
			pos.z -= 0.8f;
			transform.position = pos;
			
		}
		
		if(transform.position.z < player.transform.position.z+20 && (transform.position.x > player.transform.position.x - 1 && transform.position.x < player.transform.position.x +1))
		{
			// see_bool ensures the help clip plays only once per civilian.
			if(!see_bool)
			{
				if(PlayerPrefs.GetInt("sound")==0)
					audio.PlayOneShot(help);
				see_bool = true;
			}
		}
    }
	/// <summary>
	/// Hitting a civilian always ends the run. When the sound setting is 0, the hit clip plays and
	/// the player gets dsound, its death sound.
	/// </summary>
	void hit_fire()
	{
		if(PlayerPrefs.GetInt("sound")==0)
		{
			audio.PlayOneShot(hit);
			player.SendMessage("dsound");
		}
		game_controller.human_kill = true;
		anim.SetBool("death", true);
		GameObject.FindGameObjectWithTag("game_controller").SendMessage("game_over_function");
	}
}
