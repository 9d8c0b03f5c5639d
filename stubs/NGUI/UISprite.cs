// Replaces NGUI's UISprite: only the sprite name that the game sets.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}
