using UnityEngine;

public class ScoutGreen : Scout
{
	// Use this for initialization
	void Awake ()
	{

	}
	
}
