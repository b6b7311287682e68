using UnityEngine;

/// <summary>
/// The pet on the track; a tap on it finishes the pet tutorial and unlocks PetToUnlock.
/// </summary>
public class PetUnlocker : MonoBehaviour {
	public PowerUp PetToUnlock;
}
