using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scouts as one troop: they jump and duck together, switch the lead, and die together.
/// </summary>
public class Troop : MonoBehaviour {
	public List<Scout> scouts = new List<Scout>();
	public PowerUp currentPowerUp;
	public float jumpSpeed = 0.2f;
	public float duckSpeed = 1f;

	public event System.Action OnDie;

	public Scout GetScoutByOrder(int order) {
		return scouts.Find(scout => scout.order == order);
	}

	/// <summary>
	/// Each scout takes the order, x position and animation state of the scout whose place it takes. A step of 1
	/// brings the scout at order 1 to the lead and sends the lead to the back; a step of -1 undoes it.
	/// </summary>
	public void Switch(int step) {
		int count = scouts.Count;
		float[] places = new float[count];
		AnimatorStateInfo[] states = new AnimatorStateInfo[count];
		foreach (Scout scout in scouts) {
			places[scout.order] = scout.transform.position.x;
			states[scout.order] = scout.GetAnimState();
		}
		foreach (Scout scout in scouts) {
			scout.order = (scout.order - step + count) % count;
			Vector3 position = scout.transform.position;
			position.x = places[scout.order];
			scout.transform.position = position;
			scout.SetAnimState(states[scout.order]);
		}
		GetScoutByOrder(0).SwitchingSound();
	}

	public void Jump() {
		foreach (Scout scout in scouts) {
			scout.Jump(jumpSpeed);
		}
	}

	public void Duck() {
		foreach (Scout scout in scouts) {
			scout.Duck(duckSpeed);
		}
	}

	public void Die() {
		if (OnDie != null) {
			OnDie();
		}
	}
}
