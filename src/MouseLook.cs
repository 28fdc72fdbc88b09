using UnityEngine;

/// <summary>
/// The Player's look: each moved touch turns it, except the finger that the zoom dial holds.
/// </summary>
public class MouseLook : MonoBehaviour
{
    /// <summary>
    /// Set by sensitivity_value from the settings.
    /// </summary>
    public static float sensitivity = 1f;
    // Degrees turned for each pixel of drag at sensitivity 1.
    const float degrees_per_pixel = 0.1f;
    int held_finger = -1;

    void Update()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Moved && touch.fingerId != held_finger)
            {
                // Dragging right turns right (yaw); dragging up looks up (pitch).
                transform.localEulerAngles = transform.localEulerAngles + new Vector3(-touch.deltaPosition.y, touch.deltaPosition.x, 0) * sensitivity * degrees_per_pixel;
            }
        }
    }

    public void do_not_move(int finger_id)
    {
        held_finger = finger_id;
    }

    public void now_move()
    {
        held_finger = -1;
    }
}
