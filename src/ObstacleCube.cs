/*
 * Sets up spawned obstacles by name and ends the run when a Circle3D obstacle reaches BackRemover.
 * PlayerPrefs serve as shared flags: PlatformUp and RowSpawned are raised at spawn and lowered by
 * timed coroutines. GameOver is set here and read by other scripts such as FinishDist. Pyramids
 * are marked Triggered so the game-over check ignores them.
 */
using UnityEngine;
using System.Collections;

public class ObstacleCube : MonoBehaviour {

    public bool Triggered;

	void Start () {
        if(gameObject.name == "MusicCubeTop(Clone)")
        {
            PlayerPrefs.SetInt("PlatformUp", 1);
        }
        else if(gameObject.name == "MusicCube(Clone)")
        {
            StartCoroutine("PlatformUPSet");
        }
        if (gameObject.name == "Row1(Clone)" || gameObject.name == "Row2(Clone)" || gameObject.name == "Row3(Clone)")
        {
            PlayerPrefs.SetInt("RowSpawned", 1);
            StartCoroutine("RowDisable");
        }

        if (gameObject.name == "Piramid3D" || gameObject.name == "Piramid3D(Clone)")
        {
            Triggered = true;
            // The Cubes2 tag makes enemies that touch this pyramid jump, as Cubes does.
            gameObject.tag = "Cubes2";
            GetComponent<MeshRenderer>().material = Resources.Load("neonPurp") as Material;
        }
    }

    public void TurnOn()
    {
        GetComponent<MeshRenderer>().material = Resources.Load("TurnOn") as Material;
    }
    IEnumerator PlatformUPSet()
    {
        yield return new WaitForSeconds(3);
        PlayerPrefs.SetInt("PlatformUp", 0);
    }

    IEnumerator RowDisable()
    {
        // The integer range excludes 8, so the flag stays raised for 5, 6 or 7 seconds.
        yield return new WaitForSeconds(Random.Range(5, 8));
        PlayerPrefs.SetInt("RowSpawned", 0);
    }

    void OnTriggerEnter (Collider col)
    {
        if (col.gameObject.name == "BackRemover" && !Triggered)
        {
            // The GameOver check lets only the first collision end the run; later ones are ignored
            // until the flag is reset.
            if (PlayerPrefs.GetInt("GameOver") == 0)
            {
                if (gameObject.name == "Circle3D" || gameObject.name == "Circle3D(Clone)")
                {                   
                    PlayerPrefs.SetInt("GameOver", 1);
                    GameObject.Find("Main Camera").GetComponent<AudioSource>().PlayOneShot(Resources.Load("Crash Hit") as AudioClip);
                    GameObject.Find("GUI Settings").transform.Find("Retry Panel").gameObject.SetActive(true);
                    // LvlSelected 0 or 100 shows the high score panel and freezes the score; any
                    // other level shows a percentage instead.
                    if (PlayerPrefs.GetInt("LvlSelected") == 0 || PlayerPrefs.GetInt("LvlSelected") == 100)
                    {
                        GameObject.Find("Score").transform.Find("HighScorePanel").gameObject.SetActive(true);
                        GameObject.Find("Score Points").GetComponent<ScoreUpdate>().enabled = false;
                    }
                    else
                        GameObject.Find("Retry Panel").transform.Find("Percentage").gameObject.SetActive(true);
                    if (GameObject.Find("Player") != null)
                    {
                        Instantiate(Resources.Load("CrashParticles") as GameObject, GameObject.Find("Player").transform.position, GameObject.Find("Player").transform.rotation);
                    }
                    Destroy(GameObject.Find("Player"));
                    Destroy(GameObject.Find("BackRemover"));
                    // BackRemover is destroyed too, so no further obstacle can trigger this.
                    Destroy(gameObject);
                }
            }
        }
    }
}
