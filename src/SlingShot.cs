using UnityEngine;

public class SlingShot : Scout
{
	// Use this for initialization
	void Start()
	{
		anim = GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
