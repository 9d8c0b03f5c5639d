/*
 * Loops menu music outside gameplay: each frame it stops the source during PLAY or when
 * GameR.bSound is false, and otherwise plays menuSound if it is not already playing.
 */
using UnityEngine;

public class GameSoundManager : MonoBehaviour {
	AudioSource gameAudio;
	void Start () { 
	  gameAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		gameAudio.loop=true;
    gameAudio.playOnAwake = false;
    gameAudio.volume = 1;
    gameAudio.rolloffMode = AudioRolloffMode.Linear;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameR.gameState==GameState.PLAY) {
			if(gameAudio.isPlaying) {
				gameAudio.Stop();
			} 
			return;
		}
		if (!GameR.bSound) {
			if(gameAudio.isPlaying) {
				gameAudio.Stop(); 
			} 
			return;
		} 
		if(GameR.gameSoundRes==null)
		  return;  
		// Leaves the current playback alone instead of restarting the clip every frame.
		if(gameAudio.clip==GameR.gameSoundRes.menuSound){
		 if(gameAudio.isPlaying)
				return;    
			}  
         gameAudio.clip=GameR.gameSoundRes.menuSound;
         gameAudio.Play();
	}
}
