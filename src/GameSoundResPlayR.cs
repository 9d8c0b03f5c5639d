using UnityEngine;

/// <summary>
/// The play scene's ambient clips, picked at random by GameSoundManagerPlay.
/// </summary>
public class GameSoundResPlayR : MonoBehaviour {
	public AudioClip[] surroundings2;
}
