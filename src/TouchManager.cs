using UnityEngine;

/// <summary>
/// Reads the primary button: a press and release that moved farther than swipeThreshold is a swipe in its main
/// direction, a shorter one a tap. Swipes move the troop while that action is on; then the listeners are told,
/// each with its own handler as self so that it can unsubscribe itself.
/// </summary>
public class TouchManager : MonoBehaviour {
	public static TouchManager Instance { get; private set; }

	public delegate void SwipeEventHandler(object sender, SwipeEventHandler self, object arg);

	public event SwipeEventHandler OnSwipeUp;
	public event SwipeEventHandler OnSwipeDown;
	public event SwipeEventHandler OnSwipeLeft;
	public event SwipeEventHandler OnSwipeRight;
	public event SwipeEventHandler OnTap;

	public bool jumpActive = true;
	public bool duckActive = true;
	public bool switchActive = true;
	public float swipeThreshold = 50f;
	Vector3 pressPosition;

	void Awake() {
		Instance = this;
	}

	void Update() {
		if (Input.GetMouseButtonDown(0)) {
			pressPosition = Input.mousePosition;
		}
		if (!Input.GetMouseButtonUp(0)) return;

		Vector3 move = Input.mousePosition - pressPosition;
		if (move.magnitude <= swipeThreshold) {
			// The hit is passed also when nothing was hit: its collider is then null.
			RaycastHit hit;
			Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
			Raise(OnTap, hit);
		} else if (Mathf.Abs(move.x) > Mathf.Abs(move.y)) {
			if (move.x > 0) {
				RightSwipe();
			} else {
				LeftSwipe();
			}
		} else if (move.y > 0) {
			if (jumpActive) {
				GameManager.Instance.troop.Jump();
				Raise(OnSwipeUp, null);
			}
		} else if (duckActive) {
			GameManager.Instance.troop.Duck();
			Raise(OnSwipeDown, null);
		}
	}

	void RightSwipe() {
		if (switchActive) {
			GameManager.Instance.troop.Switch(1);
			Raise(OnSwipeRight, null);
		}
	}

	void LeftSwipe() {
		if (switchActive) {
			GameManager.Instance.troop.Switch(-1);
			Raise(OnSwipeLeft, null);
		}
	}

	void Raise(SwipeEventHandler handlers, object arg) {
		if (handlers == null) return;
		foreach (SwipeEventHandler handler in handlers.GetInvocationList()) {
			handler(this, handler, arg);
		}
	}

	public void JumpActive(bool active) {
		jumpActive = active;
	}

	public void DuckActive(bool active) {
		duckActive = active;
	}

	public void SwitchActive(bool active) {
		switchActive = active;
	}
}
