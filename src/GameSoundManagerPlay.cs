/*
 * Plays non-looping ambient clips only during PLAY and only while sound is on. Each time a clip
 * ends, it picks another at random from surroundings2.
 */
using UnityEngine;

public class GameSoundManagerPlay : MonoBehaviour {
	AudioSource gameAudio;
	private int sRandow=-1;
	
	void Start () { 
	  gameAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		gameAudio.loop=false;
    gameAudio.playOnAwake = false;
    gameAudio.volume = 1;
    gameAudio.minDistance=0;
		gameAudio.maxDistance=0;
    gameAudio.rolloffMode = AudioRolloffMode.Linear;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameR.gameState!=GameState.PLAY) {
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
		if(gameAudio.isPlaying){
			return;
		}
      // Random.Range with int arguments excludes the maximum, so with 3 clips the index is 0, 1 or
      // 2.
      gameAudio.clip=GamePlayR.gameSoundResPlay.surroundings2[UnityEngine.Random.Range(0,GamePlayR.gameSoundResPlay.surroundings2.Length)];
         gameAudio.Play();
	}
}
