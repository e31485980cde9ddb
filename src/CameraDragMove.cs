/*
 * Pans the main camera while the left mouse button is held, and puts it back at its start position
 * while the right button is held.
 */
using UnityEngine;

public class CameraDragMove : MonoBehaviour
{
    private Vector3 ResetPosition;
    private Vector3 Origin;
    private Vector3 Difference;
    private bool Drag = false;

    // Start is called before the first frame update
    void Start()
    {
        ResetPosition = Camera.main.transform.position;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            // Difference is the cursor's offset from the camera, so placing the camera at Origin
            // minus that offset keeps the point grabbed at press under the cursor.
            Difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - Camera.main.transform.position;

            if (Drag == false)
            {
                Drag = true;
                Origin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
        }
        else
        {
            Drag = false;
        }

        if (Drag == true)
        {
            Camera.main.transform.position = Origin - Difference;
        }

        if (Input.GetMouseButton(1))
        {
            Camera.main.transform.position = ResetPosition;
        }
    }
}
