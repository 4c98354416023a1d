/*
 * Spins the object about its z axis, starting from a random angle each time it wakes.
 */
using UnityEngine;

public class AutomaticRotare : MonoBehaviour
{
    public float zSpeed = 150f;
    public bool reverseTrigger = false;

    void Awake()
    {
        float f = Random.Range(0.0f, 360.0f);
        transform.eulerAngles = new Vector3(0, 0, f);
    }

    // Update is called once per frame
    void Update()
    {
        // The negative z step turns it clockwise at zSpeed degrees per second, independent of
        // frame rate.
        transform.Rotate(transform.rotation.x, transform.rotation.y, -Time.deltaTime * zSpeed);

    }
}
