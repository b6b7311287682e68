/*
 * While active, any press of the left mouse button (button 0) calls
 * GuiManager.Instance.HidePopup().
 */
using UnityEngine;

public class BadgeInfoPopup : MonoBehaviour {
    public UISprite Icon;
    public UISprite Overlay;
    public UILabel Title;
    public UILabel Description;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GuiManager.Instance.HidePopup();
        }
    }
}
