/*
 * Plays a shotgun's fire and reload sounds through one AudioSource that it adds on wake, so each
 * new clip cuts off the one playing. Sound settings are checked again when each delayed follow-up
 * fires.
 */
using UnityEngine;

public class Spas12ex2SoundController : MonoBehaviour {
	public AudioClip Shoot;
	private AudioSource audio;
	public AudioClip clipin;
	public AudioClip clipout;
	public AudioClip boltpull;

	void Awake(){
		audio = gameObject.AddComponent( "AudioSource" ) as AudioSource;
		
		audio.loop = false;
		audio.playOnAwake = false;
		audio.clip = Shoot;
		audio.volume = 1;
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void ShootSound(){
		if(GameR.bSound)
		{
			audio.clip = Shoot;
			audio.Play();
			Invoke("BoltpullSound",0.5f);
		}
	}
	
	//换子弹声音
	public void ClipSound(){
		if (GameR.bSound) {
			audio.clip=clipout;
			audio.Play();
			// The clip-in sound follows the clip-out sound after 1.5 seconds.
			Invoke("ClipInSound",1.5f);
		}
	}
	public void ClipInSound(){
		if (GameR.bSound) {
			audio.clip=clipin;
			audio.Play();
		}
	}
	public void InsertshellSound(){
		if (GameR.bSound) {
			audio.clip=clipin;
			audio.Play();
		}
	}
	public void BoltpullSound(){
		if (GameR.bSound) {
			audio.clip=boltpull;
			audio.Play();
		}
	}
}
