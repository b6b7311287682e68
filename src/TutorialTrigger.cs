using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Placed on the track with a trigger collider. When the Tutorial's collider meets it, its tutorial starts; it
/// ends on one of Actions where RequiresAction, or after DisplayTime seconds where HasDisplayTimer.
/// </summary>
public class TutorialTrigger : MonoBehaviour {
	public Tutorial.TutorialClass TutorialClass;
	public bool RequiresAction;
	public List<Tutorial.Action> Actions = new List<Tutorial.Action>();
	public bool HasDisplayTimer;
	public float DisplayTime;
	public bool HasSignGraphic;
	public bool HasArrowGraphic;
	public bool PauseGame;
}
