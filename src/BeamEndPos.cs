/*
 * Each enable snaps the object to x 0 at its root's height, then eases it toward x 9, closing 2.5
 * × deltaTime of the gap each frame.
 */
using UnityEngine;

public class BeamEndPos : MonoBehaviour {

    void OnEnable()
    {
        transform.position = new Vector3(0f, transform.root.transform.position.y, 0f);
    }

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, new Vector3(9f, transform.root.transform.position.y, transform.position.z), Time.deltaTime * 2.5f);
    }
}
