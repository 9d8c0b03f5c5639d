using UnityEngine;

/// <summary>
/// The player's arm: the equipped weapon's model is placed under it.
/// </summary>
public class ArmR : MonoBehaviour {
}
