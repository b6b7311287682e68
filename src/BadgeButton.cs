/*
 * On click, copies this badge's sprite name, title and description into the popup's icon and
 * labels, then activates the popup.
 */
using UnityEngine;

public class BadgeButton : MonoBehaviour {
    public Badge Badge;

    public BadgeInfoPopup BadgePopup;

    public void OnClick()
    {
        BadgePopup.Icon.spriteName = Badge.spriteName;
        BadgePopup.Title.text = Badge.title;
        BadgePopup.Description.text = Badge.description;
        BadgePopup.gameObject.SetActive(true);
    }
}
