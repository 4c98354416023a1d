using UnityEngine;
using UnityEngine.UI;

public class DiamondsValue : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        // Reads the stored count every frame; shows 0 until Diamonds has been saved.
        GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Diamonds");
    }
}
