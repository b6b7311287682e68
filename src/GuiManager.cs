/*
 * Holds the camp menu and badge popup that the scene sets; HidePopup switches the popup's object
 * off.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour {
    public static GuiManager Instance { get; private set; }
    public CampMenu CampMenu;
    public BadgeInfoPopup BadgePopup;

    void Awake() {
        Instance = this;
    }

    public void HidePopup() {
        BadgePopup.gameObject.SetActive(false);
    }
}
