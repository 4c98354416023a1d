/*
 * A hazard that takes one of three attack modes (up, left or down) and fires once the player is
 * close along the x axis. With SetUp, the inspector flags choose the mode; otherwise it is random.
 * Start orients the object and sets gravity or height. Update measures the horizontal gap to
 * "Player" and, once triggered, pushes the object every frame. Collisions decide the outcome: a
 * hit on the player costs a life or ends the game, a down-mode floor hit spawns crash and bomb
 * effects, and other non-floor contact breaks it.
 */
using UnityEngine;

public class BoostAI : MonoBehaviour {
    public float Distance;
    public bool triggered;
    public bool up;
    public bool down;
    public bool left;
    public bool SetUp;
	// Use this for initialization
	void Start () {
        triggered = false;
        // Gives 0, 1 or 2, one per mode. It is drawn even when SetUp is set, but only used in the
        // else branch.
        int random = Random.Range(0, 3);

        // With SetUp, the flags are checked in the order up, left, down. If none is set, the
        // rotation and gravity are left as they are.
        if (SetUp)
        {
            if(up)
            {
                transform.rotation = Quaternion.Euler(0, 0, -90);
                GetComponent<Rigidbody>().useGravity = true;
            }
            else if(left)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                GetComponent<Rigidbody>().useGravity = true;
            }
            else if(down)
            {
                transform.rotation = Quaternion.Euler(0, 0, 90);
                // Down mode gets no gravity here and is lifted to y 3 before any downward push.
                transform.position = new Vector3(transform.position.x, 3f, transform.position.z);
            }

        }
        else
        {
            if (random == 0)
            {
                transform.rotation = Quaternion.Euler(0, 0, -90);
                GetComponent<Rigidbody>().useGravity = true;
                up = true;

            }
            else if (random == 1)
            {
                transform.rotation = Quaternion.Euler(0, 0, 0);
                GetComponent<Rigidbody>().useGravity = true;
                left = true;


            }
            else if (random == 2)
            {
                transform.rotation = Quaternion.Euler(0, 0, 90);
                transform.position = new Vector3(transform.position.x, 3f, transform.position.z);
                down = true;

            }

        }

	}
	
	// Update is called once per frame
	void Update () {

        if (GameObject.Find("Player") != null)
        {
            // Both y values are zeroed, so Distance is the horizontal gap only.
            Vector2 posA = new Vector2(transform.position.x, 0);
            Vector2 posB = new Vector2(GameObject.Find("Player").transform.position.x, 0);

            Distance = Vector2.Distance(posA, posB);
            // Left mode triggers earlier, within 3.8 units; the others trigger within 2.
            if(left)
            {
                if(Distance < 3.8f)
                {
                    triggered = true;
                }
            }
            else
            {
                if (Distance < 2f)
                {
                    triggered = true;
                }
            }


            // triggered is only reset in Start, so once set, force is added every frame until the
            // object is destroyed: 450 up or down, or 3000 left.
            if (triggered)
            {
                if (up)
                {
                    GetComponent<Rigidbody>().AddForce((Vector3.up * 450));
                }
                if (down)
                {
                    GetComponent<Rigidbody>().AddForce((Vector3.down * 450));
                }
                if (left)
                {
                    GetComponent<Rigidbody>().AddForce((Vector3.left * 3000f));

                }
            }

        }
    }
    void OnCollisionEnter(Collision col)
    {
        // A down-mode floor hit spawns crash particles with their "Obstacle" child switched on,
        // plus a bomb at y -2, then removes this object.
        if(col.gameObject.tag == "Floor" && down == true)
        {
            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, Quaternion.Euler(new Vector3(0f, 0f, 180f))).transform.Find("Obstacle").gameObject.SetActive(true);
            Instantiate(Resources.Load("EqulizerBomb") as GameObject, new Vector3(transform.position.x, -2f, transform.position.z), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
            Destroy(gameObject);
        }
        if (col.gameObject.name == "Player")
        {
            // With 2 lives, the hit hides "Heart 2", plays effects and two sounds, and records 1
            // life both in PlayerPrefs and on the player. Any other count calls GameOver.
            if (col.gameObject.GetComponent<PlayerMovement>().Life == 2)
            {
                GameObject.Find("Heart 2").gameObject.SetActive(false);
                Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
                PlayerPrefs.SetInt("Life", 1);
                col.gameObject.GetComponent<PlayerMovement>().Life = 1;
                Destroy(gameObject);
            }
            else
            {
                col.gameObject.GetComponent<PlayerMovement>().GameOver();
                Destroy(gameObject);
            }

        }

        else if (col.gameObject.tag != "Floor")
        {
            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
