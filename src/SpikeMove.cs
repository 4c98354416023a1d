using UnityEngine;

public class SpikeMove : MonoBehaviour {

    public bool SpikeBackDown;

	// Update is called once per frame
	void Update () {
        // Once a link is made the spike retracts; its DestroyObjectSec removes it.
        if (SpikeBackDown)
        {
            transform.position = transform.position + Vector3.down * 2f * Time.deltaTime;
        }
    }
}
