using UnityEngine;
using UnityEngine.UI;

public class ScoreUpdate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // GameOver parses this text back for the high score.
        GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Score");
    }
}
