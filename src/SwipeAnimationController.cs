/*
 * Each frame, places the object over the scout with order 1: 1 unit above it when unrotated, or 2
 * when rotated. It is destroyed after lifetime seconds.
 */
using UnityEngine;

public class SwipeAnimationController : MonoBehaviour {
	public float lifetime = 1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 adjacent;
		if(transform.rotation.eulerAngles == Vector3.zero) {
			adjacent = new Vector3(0f, 1f, 0f);
		} else {
			adjacent = new Vector3(0f, 2f, 0f);
		}
		transform.position = GameManager.Instance.troop.GetScoutByOrder(1).transform.position + adjacent;

		lifetime -= Time.deltaTime;
		if(lifetime < 0f) {
			Destroy(this.gameObject);
		}
	}
}
