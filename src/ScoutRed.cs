using UnityEngine;

public class ScoutRed : Scout
{
	// Use this for initialization
	void Awake() {

	}

	// Update is called once per frame
	void Update() {
				
			
				
	}

}
