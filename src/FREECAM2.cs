/*
 * Keeps rotation and speed values, resets the shared reserved flag and looks up a scene object by
 * name at start, and forwards touch pad swipe settings to the input library.
 */
using UnityEngine;
using UnityEngine.UI;

public class FREECAM2 : MonoBehaviour
{

    [HideInInspector]
    public float rotationX;

    [HideInInspector]
    public float rotationY;

    [HideInInspector]
    public float speed = 0.5f;

    /// <summary>
    /// Static, so all instances share one value; each instance's Start sets it back to false.
    /// </summary>
    public static bool reserved = false;
    GameObject cam;

    public Image joy;
    public RawImage ri;
    public bool onswip;
    // Use this for initialization
    void Start()
    {
        reserved = false;
        // GameObject.Find matches the exact name among active objects and returns null if none
        // matches.
        cam= GameObject.Find("FPSController (1)");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void On_TouchStart(Gesture gesture)
    {
    }

    public void TouchPadSwipe(bool value)
    {
        ETCInput.SetControlSwipeIn("FreeLookTouchPad", value);
    }
   


}
