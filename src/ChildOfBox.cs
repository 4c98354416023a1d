/*
 * Reparents the object at start: box outlines go under "GameObject", and anything else goes under
 * the first "HexagonCube(Clone)" found.
 */
using UnityEngine;

public class ChildOfBox : MonoBehaviour {

	void Start () {
        GameObject Stuffparent = GameObject.Find("GameObject");
        GameObject HexagonCubes = GameObject.Find("HexagonCube(Clone)");

        if(gameObject.name == "Box Outline" || gameObject.name == "Box Outline(Clone)")
        {
            transform.parent = Stuffparent.transform;
        }
        else
        {
            transform.parent = HexagonCubes.transform;
        }


	}
}
