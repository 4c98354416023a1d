/*
 * Runs a physics-driven player body. OnGUI turns mouse or touch releases into swipes and taps, and
 * Update reads virtual buttons; together they trigger jumps, drops, boosts and gravity flips.
 * FixedUpdate applies reversed gravity and eases the camera upright. Boosts and flips start timed
 * coroutines that later clear the boost flag or ramp Time.timeScale back to 1. Collision and
 * trigger handlers score cubes, spend lives, destroy enemies or end the run through GameOver.
 * State is shared through fields such as Grounded, doubleJump, Drop and DropKill, and through
 * PlayerPrefs keys such as Life, Score, Shield, GameOver and the level keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

 public class PlayerMovement : MonoBehaviour {
    
    /// <summary>
    /// Set by StartDrop and consumed by Update on the first frame that Grounded is also true, so
    /// the landing effects play once per drop.
    /// </summary>
    private bool Drop;
    /// <summary>
    /// Stays true from StartDrop until DisableDropKill fires 1.1 s after landing. While it is set,
    /// touching a "Roboto(Clone)" destroys that object instead of costing a life.
    /// </summary>
    private bool DropKill;
	/// <summary>
	/// Size of the one-step impulse used by both Jump and StartDrop; the sign comes from Vector3.up
	/// or Vector3.down. With a 0.02 s physics step and mass 1, 250 gives a velocity change of 5
	/// units/s.
	/// </summary>
	public int force = 250;
    /// <summary>
    /// Set true by Floor and Cubes collisions and cleared by Jump. Update only reads it together
    /// with Drop.
    /// </summary>
    private bool Grounded;
    private int ScoreLast;
    /// <summary>
    /// Counts jumps since the last Floor collision: 0, 1 or 2. At 2, Jump does nothing, and only a
    /// Floor contact resets it.
    /// </summary>
    private int doubleJump;
    /// <summary>
    /// While true, Update pushes the player forward every frame. BoostStart clears it after 0.3 s
    /// of scaled time.
    /// </summary>
    public bool boost;
    /// <summary>
    /// Refreshed from the "Life" pref each Update only when PlayerPower.Eye or PlayerPower.Life is
    /// true. Otherwise only the hit handlers change it.
    /// </summary>
    public int Life;
    /// <summary>
    /// Toggled by gravity(). It flips the jump direction, blocks drops, and makes FixedUpdate
    /// replace built-in gravity.
    /// </summary>
    private bool gravityReversed;
	
	/// <summary>
	/// GUI-space mouse positions at press and release. GUI y grows downward, so a positive deltaY
	/// in OnGUI is a downward swipe.
	/// </summary>
	private Vector2 touchFirst = Vector2.zero;
	private Vector2 touchSecond = Vector2.zero;
	/// <summary>
	/// Minimum length in pixels along the dominant axis for a gesture to count as a swipe. A delta
	/// of (30, 100) is a vertical swipe because 100 ≥ 30 and 100 &gt; 80, while (30, 50) falls
	/// through to the tap branch.
	/// </summary>
	public float slidingDistance = 80.0f;    
    /// <summary>
    /// The x position the player drifts back to whenever it is not boosting.
    /// </summary>
    public float StartPos;
    void Start()
    {
        // A runtime clone keeps the x it was spawned at; every other instance returns to -1.1.
        if (gameObject.transform.root.gameObject.name == "EyeClone(Clone)")
            StartPos = transform.position.x;
        else
            StartPos = -1.1f;
        }
    /// <summary>
    /// With gravity reversed, built-in gravity is switched off and an upward force of 2.5 ×
    /// |gravity| is added every step. With mass 1, that gives 2.5 g of upward acceleration.
    /// </summary>
    void FixedUpdate()
    {
        if (gravityReversed)
        {
            GetComponent<Rigidbody>().AddForce(Vector3.up * Physics.gravity.magnitude * 2.5f);
            GetComponent<Rigidbody>().useGravity = false;
        }
        else
        {
            // Re-enabling gravity here each step is what actually undoes a flip, since gravity()
            // only toggles the flag.
            GetComponent<Rigidbody>().useGravity = true;
            // Each physics step eases the camera a further 3 × Δt of the way back to upright.
            Camera.main.transform.rotation = Quaternion.Lerp(Camera.main.transform.rotation, Quaternion.Euler(new Vector3(0, 0, 360)), Time.deltaTime * 3);
        }
    }
    
    void OnGUI()
    {
        // OnGUI can run several times per frame for different event types. Only MouseDown and
        // MouseUp are acted on, so a gesture is classified once, on release.
        if (Event.current.type == EventType.MouseDown)
			touchFirst = Event.current.mousePosition;
 
		if (Event.current.type == EventType.MouseUp)
		{
			touchSecond = Event.current.mousePosition;   
			Vector2 delta = touchSecond - touchFirst;
 
			float deltaX = delta.x;
			float deltaY = delta.y;
  
			// Ties go to the vertical branch: when |deltaY| equals |deltaX| and exceeds
			// slidingDistance, the gesture is treated as vertical.
			if (Mathf.Abs(deltaY) >= Mathf.Abs(deltaX) && Mathf.Abs(deltaY) > slidingDistance)
			{
                // Downward swipe. It drops only when vertical speed is outside ±2, meaning the
                // body is clearly moving up or down, and gravity is normal.
                if (deltaY > 0)
                {
                    if ((GetComponent<Rigidbody>().velocity.y < -2 || GetComponent<Rigidbody>().velocity.y > 2) && !gravityReversed)
                    {
                        StartDrop();
                    }
                }
                else
                    Debug.Log("up");
			}
            else if (Mathf.Abs(deltaX) > Mathf.Abs(deltaY) && Mathf.Abs(deltaX) > slidingDistance)
            {
                // Right swipe. The boost needs the power bar fill to be strictly above 0.4 and
                // costs 0.4: a fill of 0.5 leaves 0.1, and a fill of exactly 0.4 does nothing.
                if (deltaX > 0)
                {
                    Debug.Log("right");
                    if (!boost && GameObject.Find("Power Bar").GetComponent<Image>().fillAmount > 0.4f)
                    {
                        boost = true;
                        // A clone's boost, spawned at runtime as "EyeClone(Clone)", is not charged.
                        if (gameObject.transform.root.gameObject.name != "EyeClone(Clone)")
                        {
                            GameObject.Find("Power Bar").GetComponent<Image>().fillAmount = GameObject.Find("Power Bar").GetComponent<Image>().fillAmount - 0.4f;
                        }
                    }
                }
                else
                    Debug.Log("left");
            }
            else
            {
                // Any gesture shorter than a swipe is a tap. Input.mousePosition has its origin at
                // the bottom of the screen, so on a 1920-pixel-high screen taps below y = 320 are
                // ignored, and no jump happens before the game manager reports GameStarted.
                if (Camera.main.gameObject.GetComponent<gamemanager>().GameStarted && Input.mousePosition.y > Screen.height / 6)
                {
                    Jump();
                }
                
            }
		}
    }
    
    /// <summary>
    /// Reports whether the first active touch is in its Moved phase. It reads index 0, so at least
    /// one touch must be active when it is called.
    /// </summary>
    public static bool moveSingleTouch()
    {
        Touch oneFinger = Input.GetTouch(0);
        if (oneFinger.phase == TouchPhase.Moved)
            return true;
        return false;
    }

	/// <summary>
	/// Each frame: sync Life, read the virtual buttons, move along x, then finish any drop that has
	/// landed.
	/// </summary>
	void Update () {
        if (PlayerPower.Eye || PlayerPower.Life)
        {
            Life = PlayerPrefs.GetInt("Life");
        }
        if (CFInput.GetButtonDown("GravitySwitch"))
        {
            gravity();
        }
        // Same cost and clone rule as the right-swipe boost in OnGUI.
        if (CFInput.GetButtonDown("Boost"))
        {
            Debug.Log("点击了Boost");
            if (!boost && GameObject.Find("Power Bar").GetComponent<Image>().fillAmount > 0.4f)
            {
                boost = true;
                if (gameObject.transform.root.gameObject.name != "EyeClone(Clone)")
                {
                    GameObject.Find("Power Bar").GetComponent<Image>().fillAmount = GameObject.Find("Power Bar").GetComponent<Image>().fillAmount - 0.4f;
                }
            }
        }
        if (boost)
        {
            // Each boosted frame moves the player 2Δt of the way toward a point 5 units ahead,
            // i.e. 10Δt units; at 60 fps that is about 0.17 units per frame. A BoostStart
            // coroutine is started on every boosted frame, and the first one clears boost 0.3 s
            // after the boost began.
            transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x + 5, transform.position.y, transform.position.z), 2f * Time.deltaTime);
            StartCoroutine("BoostStart");
        }
        else
            transform.position = Vector3.Lerp(transform.position, new Vector3(StartPos, transform.position.y, transform.position.z), Time.deltaTime);

        // Landing after a drop spawns crash particles and plays the sound once. It then starts the
        // 1.1 s countdown that ends DropKill.
        if (Drop && Grounded)
        {
            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("DropKill") as AudioClip);
            StartCoroutine("DisableDropKill");
            Drop = false;
        }
    }
    /// <summary>
    /// The flag is read before toggling, so the indicator that matches the new direction is shown:
    /// going from reversed to normal activates GravityDown. The physics change itself happens in
    /// FixedUpdate.
    /// </summary>
    public void gravity()
    {
        StartCoroutine("GravityTime");
        if (gravityReversed)
        {
            GameObject.Find("Stuff").transform.Find("GravityDown").gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("Stuff").transform.Find("GravityUp").gameObject.SetActive(true);
        }
        gravityReversed = !gravityReversed;
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so during the GravityTime slow-motion a boost lasts
    /// longer in real time.
    /// </summary>
    IEnumerator BoostStart()
     {
         yield return new WaitForSeconds(0.3f);
         boost = false;
     }
     
    /// <summary>
    /// Steps Time.timeScale through 0.6, 0.4, 0.65, 0.8 and 0.95, then back to 1. The scaled waits
    /// add up to 0.8 s, which is about 1.32 s of real time: 0.2/0.6 + 0.2/0.4 + 0.1/0.65 + 0.1/0.8
    /// + 0.2/0.95. The "GravitySwitch" pref reads 1 during the first three stages only.
    /// </summary>
    IEnumerator GravityTime()
    {
        PlayerPrefs.SetInt("GravitySwitch", 1);
        Time.timeScale = 0.6f;
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0.4f;
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0.65f;
        yield return new WaitForSeconds(0.1f);
        PlayerPrefs.SetInt("GravitySwitch", 0);
        Time.timeScale = 0.8f;
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 0.95f;
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Velocity is zeroed before each impulse, so the second jump rises as high as the first
    /// however fast the body was falling. Reversed gravity pushes down instead of up. A third call
    /// is ignored until a Floor collision resets doubleJump.
    /// </summary>
    public void Jump()
    {
        
        if (gravityReversed)
        {
            if (doubleJump == 0)
                {

                    Grounded = false;
                    GetComponent<Rigidbody>().velocity = Vector3.zero;
                    GetComponent<Rigidbody>().AddForce(Vector3.down * force);
                    GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                    doubleJump = 1;
                }
                else
                {
                    if (doubleJump == 1)
                    {
                        Grounded = false;
                        GetComponent<Rigidbody>().velocity = Vector3.zero;
                        GetComponent<Rigidbody>().AddForce(Vector3.down * force);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                        doubleJump = 2;
                    }
                }
        }
        else
        {

            if (doubleJump == 0)
            {

                Grounded = false;
                GetComponent<Rigidbody>().velocity = Vector3.zero;
                GetComponent<Rigidbody>().AddForce(Vector3.up * force);
                GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                doubleJump = 1;
            }
            else
            {
                if (doubleJump == 1)
                {
                    Grounded = false;
                    GetComponent<Rigidbody>().velocity = Vector3.zero;
                    GetComponent<Rigidbody>().AddForce(Vector3.up * force);
                    GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Jump") as AudioClip, 0.4f);
                    doubleJump = 2;
                }
            }
        }
    }
    /// <summary>
    /// Requires any non-zero vertical speed, which is looser than the ±2 check OnGUI applies before
    /// calling it. It is ignored entirely while gravity is reversed.
    /// </summary>
    public void StartDrop()
    {

        if (GetComponent<Rigidbody>().velocity.y != 0 && !gravityReversed)
        {
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().AddForce(Vector3.down * force);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Fall") as AudioClip);
            Drop = true;
            DropKill = true;
        }
    }


    /// <summary>
    /// The checks below are separate ifs rather than else-ifs. A later branch can still run after
    /// GameOver or Destroy has been requested, because Destroy takes effect at the end of the
    /// frame.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        // On hitting the UFO plane, the player is hidden, loses its tag and collider, and disables
        // this component, leaving further motion to the UfoAnimate script on the plane.
        if (col.gameObject.name == "UFO Plane")
        {
            Instantiate(Resources.Load("UfoEnterance") as GameObject, transform.position, transform.rotation);
            GameObject ufoObj = col.gameObject;
            ufoObj.GetComponent<UfoAnimate>().teleportSuck = true;
            ufoObj.GetComponent<UfoAnimate>().enter = false;
            gameObject.tag = "Untagged";
            GetComponent<MeshRenderer>().enabled = false;
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<PlayerMovement>().enabled = false;
        }
        // Landing on a Floor restores both jumps. Every Floor except "MusicCube(Clone)" must carry
        // an ObstacleCube component, since TurnOn is called on it.
        if (col.gameObject.tag == "Floor")
        { 
            Grounded = true;
            doubleJump = 0;
            if (col.gameObject.tag == "Floor" && col.gameObject.name != "MusicCube(Clone)")
            {
                col.gameObject.GetComponent<ObstacleCube>().TurnOn();
            }
        }
        // Landing on a Cubes object adds one to the "Score" pref, recolors it, marks it Triggered
        // and spawns an outline. The outline is placed 0.1 below the object named "Player", not
        // below this transform. This branch does not reset doubleJump.
        if (col.gameObject.tag == "Cubes")
        {
            Grounded = true;
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("ButtonTap") as AudioClip);
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);
            col.gameObject.GetComponent<MeshRenderer>().material = Resources.Load("neonPurp") as Material;
            col.gameObject.GetComponent<ObstacleCube>().Triggered = true;
            Instantiate(Resources.Load("CubeOutline") as GameObject, new Vector3(GameObject.Find("Player").transform.position.x, GameObject.Find("Player").transform.position.y - 0.1f, GameObject.Find("Player").transform.position.z), transform.rotation);
        }
        // In Eye mode, a hit at Life 2–6 writes Life − 1 to the pref and destroys this player,
        // while Life 1 ends the run; any other Life value changes nothing. The separate ifs cannot
        // chain, because this instance's Life field is not changed inside the branch.
        if (col.gameObject.tag == "Cubes2")
        {
            if(PlayerPower.Eye)
            {
                if (col.gameObject.name == "Roboto(Clone)")
                {
                    // DropKill beats Eye-mode life loss: the enemy explodes and the method returns
                    // before any life check.
                    if (DropKill)
                    {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                        return;
                    }
                    if (Life == 1)
                    {
                        GameOver();
                    }
                    if (Life == 2)
                    {
                        PlayerPrefs.SetInt("Life", 1);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                    if (Life == 3)
                    {
                        PlayerPrefs.SetInt("Life", 2);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                    if (Life == 4)
                    {
                        PlayerPrefs.SetInt("Life", 3);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                    if (Life == 5)
                    {
                        PlayerPrefs.SetInt("Life", 4);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                    if (Life == 6)
                    {
                        PlayerPrefs.SetInt("Life", 5);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                }
                else
                {
                    if (Life == 1)
                    {
                        GameOver();
                    }
                    if (Life == 2)
                    {
                        PlayerPrefs.SetInt("Life", 1);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                    if (Life == 3)
                    {
                        PlayerPrefs.SetInt("Life", 2);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                    if (Life == 4)
                    {
                        PlayerPrefs.SetInt("Life", 3);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                    if (Life == 5)
                    {
                        PlayerPrefs.SetInt("Life", 4);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                    if (Life == 6)
                    {
                        PlayerPrefs.SetInt("Life", 5);

                        Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                        Destroy(gameObject);
                    }
                }
            }
            else
            {
                // Outside Eye mode a Roboto is destroyed when the Shield pref is 1 or DropKill is
                // set. Otherwise Life 2 is spent, hiding the "2" indicator and leaving the player
                // alive at Life 1, and any other Life ends the run.
                if (col.gameObject.name == "Roboto(Clone)")
                {
                    if (PlayerPrefs.GetInt("Shield") == 1)
                    {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    }
                    else if (DropKill)
                    {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    }
                    else if (Life == 2)
                    {
                        GameObject.Find("2").gameObject.SetActive(false);
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
                        Destroy(col.gameObject);
                        PlayerPrefs.SetInt("Life", 1);
                        Life = 1;
                    }
                    else
                    {
                        GameOver();
                    }
                }
                else if (PlayerPrefs.GetInt("Shield") == 1)
                {
                    // With a shield, a non-Roboto Cubes2 object is destroyed unless its root is
                    // tagged Floor, which still ends the run.
                    if (col.transform.root.tag != "Floor")
                    {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    }
                    else
                        GameOver();
                }
                else
                    GameOver();
            }
        }
    }

   /// <summary>
   /// DropKill lasts 1.1 s of scaled time after the landing that started this coroutine.
   /// </summary>
   IEnumerator DisableDropKill()
    {
        yield return new WaitForSeconds(1.1f);
        DropKill = false;
    }

     
    /// <summary>
    /// Physics callbacks see the fixed step as Time.deltaTime. With a 0.02 s step, the UfoTeleport
    /// launch force is 3000 × 0.02 × 10 = 600, applied with gravity off and this component
    /// disabled.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "UfoTeleport")
        {
            GetComponent<PlayerMovement>().enabled = false;
            GetComponent<Rigidbody>().useGravity = false;
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().AddForce(Vector3.up * 3000 * Time.deltaTime * 10);
        }
        // The Eye-mode ladder matches the Cubes2 one: Life 2–6 writes Life − 1 and destroys this
        // player, Life 1 ends the run, and other values do nothing.
        if (col.gameObject.tag == "Obstacle")
        {
            if (PlayerPower.Eye)
            {
                if (Life == 1)
                {
                    GameOver();
                }
                else if (Life == 2)
                {
                    PlayerPrefs.SetInt("Life", 1);

                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);
                }
                else if (Life == 3)
                {
                    PlayerPrefs.SetInt("Life", 2);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);
                }
                else if (Life == 4)
                {
                    PlayerPrefs.SetInt("Life", 3);

                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);
                }
                else if (Life == 5)
                {
                    PlayerPrefs.SetInt("Life", 4);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);
                }
                else if (Life == 6)
                {
                    PlayerPrefs.SetInt("Life", 5);
                    Instantiate(Resources.Load("CrashParticles") as GameObject, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(gameObject);
                }
            }
            else
            {
                // A non-Eye obstacle other than "Floor / Celling" costs a life when Life is 2 and
                // pops the player up by 100. Otherwise a shield destroys it, except that obstacles
                // whose parent's root is tagged Floor still end the run.
                if (col.gameObject.name != "Floor / Celling")
                {
                    if (Life == 2)
                    {
                        GameObject.Find("2").gameObject.SetActive(false);
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Point 8Bit") as AudioClip);
                        GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Drop") as AudioClip);
                        PlayerPrefs.SetInt("Life", 1);
                        Life = 1;
                        GetComponent<Rigidbody>().AddForce(Vector3.up * 100);
                    }
                    else
                    {
                        if (col.gameObject.transform.parent.root.tag != "Floor")
                        {
                            if (PlayerPrefs.GetInt("Shield") == 1)
                            {
                                Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                                Destroy(col.gameObject);
                            }
                            else
                                GameOver();
                        }
                        else
                            GameOver();
                    }
                }
                else
                {
                    // The "Floor / Celling" obstacle ignores spare lives: only a shield survives
                    // it.
                    if (PlayerPrefs.GetInt("Shield") == 1)
                    {
                        Instantiate(Resources.Load("ExplodeFx") as GameObject, transform.position, transform.rotation);
                        Destroy(col.gameObject);
                    }
                    else
                        GameOver();
                }
            }
        }
        // Passing through a Cubes or Floor trigger needs a child named "Obstacle" and an
        // ObstacleCube component. It disables the child, adds one to "Score" and recolors the
        // object.
        if (col.gameObject.tag == "Cubes" || col.gameObject.tag == "Floor")
        {
            col.gameObject.transform.Find("Obstacle").gameObject.SetActive(false);
             Instantiate(Resources.Load("CircleParticles") as GameObject, col.transform.position, transform.rotation);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Enter1") as AudioClip);
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);
            col.gameObject.GetComponent<MeshRenderer>().material = Resources.Load("neonPurp") as Material;
            col.gameObject.GetComponent<ObstacleCube>().Triggered = true;
        }
        if(col.gameObject.name == "FinishLine")
        {
            PlayerPrefs.SetInt("GameOver", 1);
            // Unlocks the next level only by raising the count. With LvlSelected 3 and LvlUnlocked
            // 4, LvlUnlocked is written as 4; with LvlUnlocked 6, it stays 6.
            if(PlayerPrefs.GetInt("LvlSelected") + 1 >= PlayerPrefs.GetInt("LvlUnlocked"))
            {
                PlayerPrefs.SetInt("LvlUnlocked", PlayerPrefs.GetInt("LvlSelected") + 1);
            }

            // RestartNext and the relabeled retry panel let the retry button go on to the next
            // level. The player is then destroyed like in GameOver, but without the high-score
            // logic.
            PlayerPrefs.SetInt("RestartNext", 1);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);
            GameObject.Find("GUI Settings").transform.Find("Retry Panel").gameObject.SetActive(true);
            GameObject.Find("Retry Panel").transform.Find("Retry Button").transform.Find("Txt1").GetComponent<Text>().text = "下一关";
            GameObject.Find("Retry Panel").transform.Find("Title").GetComponent<Text>().text = "闯关完成";
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("BoostSFx") as AudioClip);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("MissionComplete") as AudioClip);
            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }

    public void GameOver()
    {
        int rand = UnityEngine.Random.Range(0, 5);
       Camera.main.GetComponent<PlayerPower>().enabled = false;
        PlayerPrefs.SetInt("GameOver", 1);
        // Destroying this object also stops a running GravityTime, so the time scale is reset to 1
        // here rather than left slowed.
        Time.timeScale = 1f;
        Camera.main.GetComponent<PlayerPower>().enabled = false;
        Camera.main.GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);
        GameObject.Find("GUI Settings").transform.Find("Retry Panel").gameObject.SetActive(true);
        // LvlSelected 0 and 100 are the two scored modes. Their high scores are kept in
        // "HighScore" and "HighScoreX" respectively, and only these modes show the high-score
        // panel and stop ScoreUpdate.
        if (PlayerPrefs.GetInt("LvlSelected") == 0 || PlayerPrefs.GetInt("LvlSelected") == 100)
        {
            GameObject.Find("Score").transform.Find("HighScorePanel").gameObject.SetActive(true);
            GameObject.Find("Score Points").GetComponent<ScoreUpdate>().enabled = false;
        }
       if (GameObject.Find("Score Points") != null)
       {
           // The score label text must parse as an integer. If "Score Points" is absent, ScoreLast
           // keeps its earlier value, which is 0 on a fresh instance.
           ScoreLast = int.Parse(GameObject.Find("Score Points").GetComponent<Text>().text);
       }
       

        if (ScoreLast > PlayerPrefs.GetInt("HighScore") && PlayerPrefs.GetInt("LvlSelected") == 0)
        {
            PlayerPrefs.SetInt("HighScore", ScoreLast);
        }
        if (ScoreLast > PlayerPrefs.GetInt("HighScoreX") && PlayerPrefs.GetInt("LvlSelected") == 100)
        {
            PlayerPrefs.SetInt("HighScoreX", ScoreLast);
        }
      
        Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
        // Removes the object named "Boost" along with the player.
        Destroy(GameObject.Find("Boost"));
        Destroy(gameObject);

    }
}
