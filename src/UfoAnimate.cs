/*
 * Runs a UFO: a coroutine cycles seven textures as a looping flipbook, FixedUpdate glides it to x
 * -1.1 while entering, and after that a held mouse button lifts it toward y 2.85 while letting go
 * lets it sink toward 0.25. When teleportSuck is set from outside, FixedUpdate fades the
 * UfoTeleport child and starts DisableSuck, which ends the entering phase. Touching anything not
 * named Player or FinishLine starts PlayerEject, which swaps the UFO for a Player2 prefab.
 * Touching FinishLine records the level as complete in PlayerPrefs and reuses the retry panel as a
 * "Next" prompt.
 */
using System.Collections;
using UnityEngine;

public class UfoAnimate : MonoBehaviour
{
    /// <summary>
    /// Needs at least seven entries, because TextureChange reads indices 0 to 6 and would throw
    /// with fewer.
    /// </summary>
    public Texture2D[] Ufo;
    /// <summary>
    /// While true, FixedUpdate only glides toward x -1.1 and ignores mouse input.
    /// </summary>
    public bool enter = true;
    bool turn = true;
    /// <summary>
    /// Set on the first lift, so the UFO holds its height until the player presses the button.
    /// </summary>
    bool StartEngine;
    public bool teleportSuck;
    void Start()
    {
        // Started by name, so these strings must match the method names exactly.
        StartCoroutine("TextureChange");
        StartCoroutine("EnableCollider");
    }
    IEnumerator EnableCollider()
    {
        // If the capsule starts disabled, no collision or trigger can fire for the first 1.4
        // scaled seconds.
        yield return new WaitForSeconds(1.4f);
        GetComponent<CapsuleCollider>().enabled = true;
    }
    IEnumerator TextureChange()
    {
        while (turn == true)
        {
            // Each frame lasts 0.05 scaled seconds, so one cycle takes 0.35. At timeScale 0.5 each
            // frame lasts 0.1 real seconds.
            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[0];
            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[1];
            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[2];
            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[3];
            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[4];
            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[5];
            yield return new WaitForSeconds(0.05f);
            GetComponent<MeshRenderer>().material.mainTexture = Ufo[6];
        }
    }
    IEnumerator DisableSuck()
    {
        // 1.5 scaled seconds at timeScale 1.5 is one real second.
        Time.timeScale = 1.5f;
        yield return new WaitForSeconds(1.5f);
        enter = false;
        gameObject.tag = "Player";
        teleportSuck = false;
        // FixedUpdate starts one DisableSuck per step until the child is gone, so later runs must
        // check that it still exists.
        if (transform.Find("UfoTeleport"))
        {
            Destroy(transform.Find("UfoTeleport").gameObject);
        }
    }
    IEnumerator PlayerEject()
    {
        GetComponent<MeshRenderer>().enabled = false;
        GetComponent<CapsuleCollider>().enabled = false;
        // Requires children named fx and Line. Without them Find returns null and the coroutine
        // throws before the swap.
        Destroy(transform.Find("fx").gameObject);
        Destroy(transform.Find("Line").gameObject);
        Destroy(GameObject.Find("Player"));
        // Spawns at the same x the UFO glides to, rotated 180 degrees about z.
        GameObject Player = Instantiate(Resources.Load("Player2") as GameObject, new Vector3(-1.1f, 1.5f, 2.0f), Quaternion.Euler(new Vector3(0, 0, 180)));
        Player.GetComponent<BoxCollider>().enabled = false;
        Player.GetComponent<Rigidbody>().AddForce(Vector3.zero);
        Player.GetComponent<Rigidbody>().AddForce(Vector3.up * 100);
        // Renamed so that later Find("Player") calls and the name checks in the contact handlers
        // treat it as the player.
        Player.name = "Player";
        // Real durations: 0.4 scaled seconds at 0.5 take 0.8 s, at 0.75 about 0.53 s, and then 1 s
        // at normal speed, about 2.3 s before the UFO is removed.
        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(0.4f);
        Time.timeScale = 0.75f;
        Player.GetComponent<BoxCollider>().enabled = true;
        yield return new WaitForSeconds(0.4f);
        Time.timeScale = 1.0f;
        yield return new WaitForSeconds(1.0f);
        Destroy(gameObject);
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name != "Player" && col.gameObject.name != "FinishLine")
        {
            Instantiate(Resources.Load("UfoEnterance") as GameObject, transform.position, transform.rotation);
            StartCoroutine("PlayerEject");
        }
        else if (col.gameObject.name == "FinishLine")
        {
            PlayerPrefs.SetInt("GameOver", 1);
            // Never lowers progress. With LvlSelected 3 and LvlUnlocked 2 or 4, it stores 4. With
            // LvlUnlocked 5, the test 4 >= 5 fails and 5 stays.
            if (PlayerPrefs.GetInt("LvlSelected") + 1 >= PlayerPrefs.GetInt("LvlUnlocked"))
            {
                PlayerPrefs.SetInt("LvlUnlocked", PlayerPrefs.GetInt("LvlSelected") + 1);
            }
            PlayerPrefs.SetInt("RestartNext", 1);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);
            GameObject.Find("GUI Settings").transform.Find("Retry Panel").gameObject.SetActive(true);
            // GameObject.Find skips inactive objects, so this only works after the panel is
            // activated on the line above.
            GameObject.Find("Retry Panel").transform.Find("Retry Button").transform.Find("Txt1").GetComponent<UnityEngine.UI.Text>().text = "Next";
            GameObject.Find("Retry Panel").transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text = "Level Complete";
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("BoostSFx") as AudioClip);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("MissionComplete") as AudioClip);
            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Duplicates OnCollisionEnter for trigger contacts, so any change must be made in both.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name != "Player" && col.gameObject.name != "FinishLine")
        {
            Instantiate(Resources.Load("UfoEnterance") as GameObject, transform.position, transform.rotation);
            StartCoroutine("PlayerEject");
        }
        else if (col.gameObject.name == "FinishLine")
        {
            PlayerPrefs.SetInt("GameOver", 1);
            if (PlayerPrefs.GetInt("LvlSelected") + 1 >= PlayerPrefs.GetInt("LvlUnlocked"))
            {
                PlayerPrefs.SetInt("LvlUnlocked", PlayerPrefs.GetInt("LvlSelected") + 1);
            }
            PlayerPrefs.SetInt("RestartNext", 1);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);
            GameObject.Find("GUI Settings").transform.Find("Retry Panel").gameObject.SetActive(true);
            GameObject.Find("Retry Panel").transform.Find("Retry Button").transform.Find("Txt1").GetComponent<UnityEngine.UI.Text>().text = "Next";
            GameObject.Find("Retry Panel").transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text = "Level Complete";
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("BoostSFx") as AudioClip);
            GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("MissionComplete") as AudioClip);
            Instantiate(Resources.Load("CrashParticles") as GameObject, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
    void FixedUpdate()
    {
        if (teleportSuck)
        {
            if (transform.Find("UfoTeleport"))
            {
                // With the default 0.02 s fixed step, each step closes about 2% of the gap to
                // transparent.
                transform.Find("UfoTeleport").GetComponent<SpriteRenderer>().color = Color.Lerp(transform.Find("UfoTeleport").GetComponent<SpriteRenderer>().color, new Color(0, 0, 0, 0), Time.deltaTime);
                transform.Find("UfoTeleport").transform.Find("Suck").GetComponent<ParticleSystem>().enableEmission = false;
                Destroy(GameObject.Find("Power Bar"));
                StartCoroutine("DisableSuck");
            }
        }
        if (enter)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(-1.1f, transform.position.y, transform.position.z), Time.deltaTime * 2.0f);
        }
        else if (Input.GetMouseButton(0) && transform.position.y < 2.8f)
        {
            // Ignores presses in the bottom sixth of the screen. Integer division applies, so on a
            // 1080-pixel-high screen the cutoff is 180.
            if (Input.mousePosition.y > Screen.height / 6)
            {
                StartEngine = true;
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(95, 270, 90)), Time.deltaTime);
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 2.85f, transform.position.z), Time.deltaTime * 2.75f);
            }
        }
        else
        {
            if (StartEngine)
            {
                // Tilts toward 75 degrees on x while falling, against 95 while rising.
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(75, 270, 90)), Time.deltaTime * 3.0f);
                transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 0.25f, transform.position.z), Time.deltaTime * 1.5f);
            }
        }
    }
}
