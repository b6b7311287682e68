using UnityEngine;

public class SlingShot : Scout
{
	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
