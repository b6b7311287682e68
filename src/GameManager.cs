using UnityEngine;

/// <summary>
/// Holds the troop and the run's speed and gravity, which the scene sets. StopSpeed halts the run and ResetSpeed
/// starts it again at the set speed.
/// </summary>
public class GameManager : MonoBehaviour {
	public static GameManager Instance { get; private set; }
	public Troop troop;
	public float speed = 5f;
	public float gravity = 0.01f;
	bool stopped = false;

	void Awake() {
		Instance = this;
	}

	public float GetSpeed() {
		return stopped ? 0 : speed;
	}

	public void StopSpeed() {
		stopped = true;
	}

	public void ResetSpeed() {
		stopped = false;
	}

	public float GetTimeScale() {
		return Time.timeScale;
	}

	/// <summary>
	/// Taken off a falling scout's vertical step at each physics step.
	/// </summary>
	public float GetGravity() {
		return gravity;
	}
}
