using UnityEngine;

public class LineDots : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Both endpoints are refreshed every frame so the line follows objects named "1" and "2".
        GetComponent<LineRenderer>().SetPosition(0, GameObject.Find("1").transform.position);
        GetComponent<LineRenderer>().SetPosition(1, GameObject.Find("2").transform.position);
	}
}
