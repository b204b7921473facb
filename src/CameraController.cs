/*
 * Moves an orthographic main camera from keyboard axes, the scroll wheel, the plus and minus keys
 * and middle-mouse dragging. All of this input is skipped on any frame where inputState reports
 * isTyping, so typed text does not also move the view. The drag uses the stored start position
 * across frames.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{

    public float moveSpeed = 10f;
    public float scrollSpeed = 5f;
    public float panSpeed = 0.5f;

    public InGameMenu inputState;

    /// <summary>
    /// Screen position of the mouse on the previous frame of a middle-button drag.
    /// </summary>
    Vector3 start;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (inputState.isTyping == false)
        {
            // Camera movement
            Vector3 movement = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0f);
            // Scaled by deltaTime, so the speed is per second; the drag pan below is not scaled
            // this way.
            transform.position += movement * moveSpeed * Time.deltaTime;

            // Camera zooming
            float scroll = Input.GetAxis("Mouse ScrollWheel");
            Camera.main.orthographicSize -= scroll * scrollSpeed;

            if (Input.GetKeyDown(KeyCode.Equals))
            {
                Camera.main.orthographicSize -= 10;
            }
            if (Input.GetKeyDown(KeyCode.Minus))
            {
                Camera.main.orthographicSize += 10;
            }
            // Catches overshoot from either zoom input: a size of 5 minus 10 gives -5, which is
            // reset to 2.
            if (Camera.main.orthographicSize < 1)
            {
                Camera.main.orthographicSize = 2;
            }

            // Camera dragging
            if (Input.GetMouseButtonDown(2))
            {
                start = Input.mousePosition;
            }
            else if (Input.GetMouseButton(2))
            {
                Vector3 dragPosition = Input.mousePosition - start;
                Vector3 translation = new Vector3(-dragPosition.x * panSpeed, -dragPosition.y * panSpeed, 0);
                transform.position += translation;
                // The anchor moves to the current position each frame, so each step pans only by
                // that frame's delta: 20 pixels right at panSpeed 0.5 moves the camera 10 units
                // left.
                start = Input.mousePosition;
            }
        }
    }
}
