/*
 * Plays gameplay audio at half volume unless music is off; dsound switches to the dead clip.
 */
using UnityEngine;

public class gameplay_music : MonoBehaviour
{
	public AudioClip dead;
    void Start()
    {
		audio.volume=0.5f;
		if(PlayerPrefs.GetInt("music")==0){
			audio.mute=false;
		}
		else{
			audio.mute=true;
		}
    }
    void Update()
    {
        
    }
	void dsound()
	{
		audio.Stop();
		audio.volume=1;
		audio.PlayOneShot(dead);
	}
}
