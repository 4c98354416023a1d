/*
 * Fills a progress image as the player nears the finish line along x, and stops updating once
 * GameOver is set.
 */
using UnityEngine;

public class FinishDist : MonoBehaviour {

    public float Distance, DistanceStart;
    bool once;

    void OnEnable()
    {
        once = true;
    }
    
    void Update () {
        if (PlayerPrefs.GetInt("GameOver") == 0)
        {
            var Player = new Vector2(GameObject.Find("Player").transform.position.x, 0);
            var Finish = new Vector2(GameObject.Find("FinishLine").transform.position.x, 0);
            if (once)
            {
                DistanceStart = Vector2.Distance(Player, Finish);
                once = false;
            }
            Distance = Vector2.Distance(Player, Finish);
            // Example: a start distance of 101 and a current one of 50 give 1 - 50/100 = 0.5, and
            // a distance of 0 gives a full bar.
            GetComponent<UnityEngine.UI.Image>().fillAmount = 1 - Distance / (DistanceStart - 1);
        }
       
    }
}
