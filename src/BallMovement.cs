/*
 * Launches a ball from one of four spawn spots and shows its aim line while a press that began on
 * it is held. Start resets the "Connecting" flag, picks a diagonal direction with a matching start
 * offset, sets the velocity, and turns the collider on 0.4 s later. Update reads the "Connecting"
 * and "Connected" PlayerPrefs flags, which other scripts set when two balls join, to decide
 * whether the "Line Renderer" child is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BallMovement : MonoBehaviour
{
    public float Speed = 2f;
    Rigidbody2D ballRB;
    int position;
    Vector2 dir;

    bool MouseDown;

    void Start()
    {
        PlayerPrefs.SetInt("Connecting", 0);
        StartCoroutine("DisableTrail");
        ballRB = gameObject.GetComponent<Rigidbody2D>();
        // Range with ints excludes the top, so position is 0 to 3. Each case pairs a direction
        // with an offset on the opposite side: case 0 moves up-left after shifting +1.5 in x.
        position = Random.Range(0, 4);
        if (position == 0)
        {
            dir = new Vector2(-1, 1).normalized;
            ballRB.transform.Translate(new Vector2(1.5f, Random.Range(-0.6f, 0.8f)));
        }
        else if (position == 1)
        {
            dir = new Vector2(1, -1).normalized;
            ballRB.transform.Translate(new Vector2(-1.5f, Random.Range(1.2f, 2.4f)));
        }
        else if (position == 2)
        {
            dir = new Vector2(1, 1).normalized;
            ballRB.transform.Translate(new Vector2(-1.5f, Random.Range(-0.6f, 0.8f)));
        }
        else
        {
            dir = new Vector2(-1, -1).normalized;
            ballRB.transform.Translate(new Vector2(1.5f, Random.Range(1.2f, 2.4f)));
        }

            
        if (PlayerPrefs.GetInt("Connecting") != 1)
        {
            GetComponent<Rigidbody2D>().velocity = dir * Speed;
        }
        StartCoroutine("EnableCollider");

    }
    /// <summary>
    /// Clears "Connected" 0.13 s after spawn, so the previous join no longer hides this ball's line
    /// in Update.
    /// </summary>
    IEnumerator DisableTrail()
    {
        yield return new WaitForSeconds(0.13f);
        PlayerPrefs.SetInt("Connected", 0);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("ButtonTap") as AudioClip, 0.6f);
    }

    void OnMouseDown()
    {
        MouseDown = true;
    }

    void Update()
    {
        // The line appears only if the press began on this ball and no join is under way or has
        // just happened.
        if (Input.GetMouseButtonDown(0) && MouseDown == true && PlayerPrefs.GetInt("Connecting") == 0 
            && PlayerPrefs.GetInt("Connected") == 0)
        {
            transform.Find("Line Renderer").gameObject.SetActive(true);

        }
        if (PlayerPrefs.GetInt("Connected") == 1)
        {
            transform.Find("Line Renderer").gameObject.SetActive(false);
        }
        
        // On release, the press flag clears and the line is hidden, unless a join is under way and
        // EndMousePosition is still drawing it.
        if (Input.GetMouseButton(0) == false)
        {
            MouseDown = false;
            if (gameObject.transform.Find("Line Renderer") != null && PlayerPrefs.GetInt("Connecting") == 0)
            {
                    gameObject.transform.Find("Line Renderer").gameObject.SetActive(false);
            }
            
            
        }
    }
    /// <summary>
    /// Turns the collider on 0.4 s after spawn.
    /// </summary>
    IEnumerator EnableCollider()
    {
        yield return new WaitForSeconds(0.4f);
        GetComponent<CircleCollider2D>().enabled = true;
        
    }

}
