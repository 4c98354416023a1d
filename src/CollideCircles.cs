/*
 * Handles the moment two balls touch. On entering a "BallCollider" trigger, it ends the drag,
 * marks the join in PlayerPrefs, plays a sound, shows the other ball's line end point, and
 * destroys this ball's parent 0.12 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollideCircles : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D otherBall)
    {
        if(otherBall.transform.tag == "BallCollider")
        {
        EndMousePosition.Connecting = false;
        PlayerPrefs.SetInt("Connecting", 1);
        StartCoroutine("Connected");
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("TapCollide") as AudioClip, 0.5f);
        PlayerPrefs.SetInt("Connected", 1);
        otherBall.transform.parent.transform.Find("Line Renderer").transform.Find("EndPoint").GetComponent<SpriteRenderer>().enabled = true;       
        Destroy(transform.parent.gameObject, 0.12f);
        }
    }
    /// <summary>
    /// After 0.01 s, well before the parent is destroyed at 0.12 s, it spawns a new outline here
    /// and a new player ball at (0, 1, 0).
    /// </summary>
    IEnumerator Connected()
    {
        yield return new WaitForSeconds(0.01f);
        Instantiate(Resources.Load("Ball Outline") as GameObject, transform.position, transform.rotation);
        Instantiate(Resources.Load("Ball Player") as GameObject, new Vector3(0, 1f, 0), transform.rotation);
    }
}
