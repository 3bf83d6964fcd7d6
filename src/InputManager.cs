using UnityEngine;

/// <summary>
/// Sends OnPress(true) to the collider under a new touch, seen through the HUD camera; when the
/// touch ends, OnClick() if it is still over that collider, then OnPress(false).
/// </summary>
public class InputManager : MonoBehaviour
{
    public class TouchInput
    {
        public Ray hudRay;
    }

    // <------------ PUBLIC VARIABLES ------------>
    public static int currentTouchIndex = 0;
    public static TouchInput[] inputs = { new TouchInput() };

    public Camera hudCamera;

    // <------------ PROTECTED VARIABLES ------------>
    protected bool _down = false;
    protected GameObject _pressed;

    void Update()
    {
        currentTouchIndex = 0;
        inputs[0].hudRay = hudCamera.ScreenPointToRay(Input.mousePosition);
        bool down = Input.GetMouseButton(0);
        RaycastHit hit;
        bool over = Physics.Raycast(inputs[0].hudRay, out hit);

        if (down && !_down && over) {
            _pressed = hit.collider.gameObject;
            _pressed.SendMessage("OnPress", true);
        } else if (!down && _pressed != null) {
            GameObject released = _pressed;
            _pressed = null;
            if (over && hit.collider.gameObject == released) {
                released.SendMessage("OnClick");
            }
            released.SendMessage("OnPress", false);
        }
        _down = down;
    }
}
