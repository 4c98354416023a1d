/*
 * Moves the object to the mouse cursor in world space, flattened to z 0.
 */
using UnityEngine;

public class DragLineRender : MonoBehaviour
{
    void Update()
    {
        Vector3 v3 = Input.mousePosition;
        v3 = Camera.main.ScreenToWorldPoint(v3);
        v3.z = 0.0f;
        transform.position = v3;

    }
}
