/*
 * Makes an enemy hop on a timer and over obstacles, and destroys it when it touches anything
 * tagged Spike. Start repeats Jump, and the trigger handler picks one, two or three jumps from an
 * obstacle's y scale. Multi-jumps run as coroutines that call Jump after short waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyMovement : MonoBehaviour {

    void Jump() {
        // Clearing velocity first means the upward force always starts from rest, so jump height
        // doesn't depend on how fast the enemy was already falling.
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().AddForce(Vector3.up * 2800f);
        }

    

    // Use this for initialization
    void Start () {
        // Integer Random.Range excludes its max, so both the first delay and the repeat interval
        // are 1 or 2 seconds.
        InvokeRepeating("Jump", Random.Range(1, 3), Random.Range(1, 3));
    }

    void OnCollisionEnter (Collision col)
    {
        if (col.gameObject.tag == "Spike")
        {
            Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
            Destroy(col.gameObject);
            Destroy(gameObject);

        }
        
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Spike")
        {
            Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
            Destroy(gameObject);
            // A spike named Beam survives, so it can destroy several enemies.
            if (col.gameObject.name != "Beam")
            {
                Destroy(col.gameObject);
            }
        }
        if(col.gameObject.tag == "Cubes" || col.gameObject.tag == "Cubes2")
        {
            // Example: a y scale of 2 falls in the middle band, so XXJump gives two jumps half a
            // second apart.
            if(col.transform.localScale.y < 1.2f)
            {
                Jump();
            } else if(col.transform.localScale.y < 3f && col.transform.localScale.y >= 1.2f)
            {
                StartCoroutine("XXJump");
            } else
            {
                StartCoroutine("XXXJump");
            }
            
        }

    }

    IEnumerator XXJump()
    {
        yield return new WaitForSeconds(0.5f);
        Jump();
        yield return new WaitForSeconds(0.5f);
        Jump();
    }

    IEnumerator XXXJump()
    {
        yield return new WaitForSeconds(0.2f);
        Jump();
        yield return new WaitForSeconds(0.2f);
        Jump();
        yield return new WaitForSeconds(0.25f);
        Jump();
    }
}
