using UnityEngine;

public class SpawnSpikes : MonoBehaviour {

    public bool Spawn;

	// Update is called once per frame
	void Update () {
        if (Spawn)
        {
            Instantiate(Resources.Load("Spike") as GameObject, transform.position, transform.rotation);
            Spawn = false;
        }
    }
}
