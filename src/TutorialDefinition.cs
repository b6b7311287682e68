/*
 * Settings for one tutorial: its class, the rank at which it applies (RankManager.tutorialRank
 * unless changed), whether it runs once, and where and how large its sign and arrow graphics are
 * drawn. Both rotations start as identity, not the all-zero quaternion.
 */
using UnityEngine;

[System.Serializable]
public class TutorialDefinition {
	public Tutorial.TutorialClass tutorialClass;
	public int ActiveAtRank = RankManager.tutorialRank;
	public bool OnlyRunOnce;
	public bool HasRunOnce;

	public Texture SignGraphic;
	public Vector3 SignGraphicPosition;
	public Quaternion SignGraphicRotation = Quaternion.identity;
	public int SignGraphicWidth;
	public int SignGraphicHeight;

	public Texture ArrowGraphic;
	public Vector3 ArrowGraphicPosition;
	public Quaternion ArrowGraphicRotation = Quaternion.identity;
	public int ArrowGraphicWidth;
	public int ArrowGraphicHeight;

	public TutorialDefinition(Tutorial.TutorialClass tutorialClass) {
		this.tutorialClass = tutorialClass;
	}
}
