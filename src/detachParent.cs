using UnityEngine;

/// <summary>
/// Moves this object to the scene root at start.
/// </summary>
public class detachParent : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        gameObject.transform.parent = null;
    }
}
