using UnityEngine;

/// <summary>
/// Starts a level run: clears GameOver and Score, then lets taps jump.
/// </summary>
public class gamemanager : MonoBehaviour {

    public bool GameStarted;

    void Start () {
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("Score", 0);
        GameStarted = true;
    }
}
