// Replaces NGUI's UILabel: only the text that the game sets and reads.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
