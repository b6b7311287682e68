using UnityEngine;

public class Axe : Scout
{
	// Use this for initialization
	void Start ()
	{
		anim = GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
