using UnityEngine;

/// <summary>
/// A collectable on the track; a tap on it finishes the collectable tutorial.
/// </summary>
public class BonusItem : MonoBehaviour {
}
