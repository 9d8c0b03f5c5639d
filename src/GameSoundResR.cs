/*
 * Plays the menu's clips through one AudioSource added in Awake. Each call swaps the clip, so a
 * new sound cuts off the one playing, and nothing plays while GameR.bSound is false.
 */
using UnityEngine;

/// <summary>
/// The menu's sound clips, played while sound is on.
/// </summary>
public class GameSoundResR : MonoBehaviour {
	public static GameSoundResR gameSoundRes;
	public AudioClip menuSound;
	public AudioClip buttonClick;
	public AudioClip equip;
	public AudioClip buyBullet;
	AudioSource source;

	void Awake () {
		gameSoundRes = this;
		source = gameObject.AddComponent<AudioSource>();
	}

	public void ButtonClick () { Play(buttonClick); }
	public void PlayEquip () { Play(equip); }
	public void PlayBuyBullet () { Play(buyBullet); }

	void Play (AudioClip clip) {
		if (GameR.bSound) {
			source.clip = clip;
			source.Play();
		}
	}
}
