using UnityEngine;

public class CampMenu : MonoBehaviour {
    public event System.Action OnExitCamp;

    /// <summary>
    /// Called by the menu's exit button when the player leaves the camp.
    /// </summary>
    public void ExitCamp() {
        if (OnExitCamp != null) {
            OnExitCamp();
        }
    }
}
