/*
 * Lists the power-ups; UnlockPowerUp indexes the list by id, so an id past its end throws.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUpsManager : MonoBehaviour {
	public static PowerUpsManager Instance { get; private set; }
	public List<PowerUp> PowerUps = new List<PowerUp>();

	void Awake() {
		Instance = this;
	}

	public void UnlockPowerUp(int id, bool purchase) {
		PowerUps[id].IsUnlocked = true;
	}
}
