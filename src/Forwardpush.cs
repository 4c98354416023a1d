/*
 * Each physics step overwrites x velocity with forwardMovementSpeed, leaving y and z as physics
 * set them.
 */
using UnityEngine;

public class Forwardpush : MonoBehaviour {
	public float forwardMovementSpeed = 9f; 
	void FixedUpdate () {
        
        Vector3 forwardVelocity = GetComponent<Rigidbody>().velocity;
        forwardVelocity.x = forwardMovementSpeed;
        GetComponent<Rigidbody>().velocity = forwardVelocity;
        
    }
}
