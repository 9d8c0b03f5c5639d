using UnityEngine;

/// <summary>
/// The play scene's effects holder.
/// </summary>
public class EffectsManagerR : MonoBehaviour {
}
