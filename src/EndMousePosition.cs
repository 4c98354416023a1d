/*
 * Drives the dragged end of a ball's aim line, which sits two levels below the ball. Until it
 * touches another ball, it follows the cursor and keeps LineDots on. Once the shared Connecting
 * flag is set, both balls' line renderers are drawn between the two balls instead. The trigger
 * handler records the join, retracts the spikes, restarts spike spawning, renames the other ball
 * "BallOther", pulls the two balls together and adds to the score.
 */
using UnityEngine;

public class EndMousePosition : MonoBehaviour
{

    /// <summary>
    /// One value is shared by all instances. Start clears it, and so does CollideCircles when the
    /// balls meet.
    /// </summary>
    public static bool Connecting;

    void Start()
    {
        Connecting = false;
    }

    void Update()
    {
        if (Connecting == false)
        {
            Vector3 v3 = Input.mousePosition;
            v3 = Camera.main.ScreenToWorldPoint(v3);
            v3.z = 0.0f;
            transform.position = v3;
            transform.parent.parent.transform.Find("Line Renderer").GetComponent<LineDots>().enabled = true;
        }
        else
        {
            transform.parent.parent.transform.Find("Line Renderer").GetComponent<LineDots>().enabled = false;
            // "BallOther" is looked up by name every frame. Each line runs from its own ball to
            // the other, so the two lines overlap.
            GameObject.Find("BallOther").transform.Find("Line Renderer").GetComponent<LineRenderer>().SetPosition(0, GameObject.Find("BallOther").transform.position);
            GameObject.Find("BallOther").transform.Find("Line Renderer").GetComponent<LineRenderer>().SetPosition(1, transform.parent.parent.gameObject.transform.position);
            transform.parent.parent.gameObject.transform.Find("Line Renderer").gameObject.GetComponent<LineRenderer>().SetPosition(0, transform.parent.parent.gameObject.transform.position);
            transform.parent.parent.gameObject.transform.Find("Line Renderer").gameObject.GetComponent<LineRenderer>().SetPosition(1, GameObject.Find("BallOther").transform.position);

        }
    }

    void OnTriggerEnter2D(Collider2D otherBall)
    {
        if (otherBall.transform.tag == "Ball")
        {
            PlayerPrefs.SetInt("Connecting", 1);
            Connecting = true;
            foreach (GameObject spike in GameObject.FindGameObjectsWithTag("Spike"))
            {
                spike.GetComponent<SpikeMove>().SpikeBackDown = true;
                spike.GetComponent<DestroyObjectSec>().enabled = true;
            }

            GameObject.Find("SpawnSpikes").GetComponent<SpawnSpikes>().Spawn = true;

            GetComponent<SpriteRenderer>().enabled = false;

            otherBall.gameObject.name = "BallOther";
            otherBall.transform.Find("Line Renderer").gameObject.SetActive(false);
            // Both balls are stopped first, so the small opposite forces below (0.013 and 0.0122)
            // alone move them toward each other.
            otherBall.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            transform.parent.parent.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

            Vector2 Ball1ToBall2 = (otherBall.transform.position - transform.parent.parent.gameObject.transform.position).normalized;
            transform.parent.parent.gameObject.GetComponent<Rigidbody2D>().AddForce(Ball1ToBall2 * 0.013f);
            Vector2 Ball2ToBall1 = (transform.parent.parent.gameObject.transform.position - otherBall.transform.position).normalized;
            otherBall.GetComponent<Rigidbody2D>().AddForce(Ball2ToBall1 * 0.0122f);


            // Enabling both BallCollider objects lets CollideCircles detect contact. The other
            // ball's collider is untagged, so only this ball's collider still carries the
            // "BallCollider" tag that CollideCircles checks.
            otherBall.transform.Find("BallCollider").GetComponent<CircleCollider2D>().enabled = true;
            transform.parent.parent.gameObject.transform.Find("BallCollider").GetComponent<CircleCollider2D>().enabled = true;

            otherBall.transform.Find("BallCollider").gameObject.tag = "Untagged";

            // Each join adds one to the stored score.
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);


        }
    }
}
