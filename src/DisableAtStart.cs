/*
 * Deactivates the object time seconds after each enable, so it shows briefly whenever it is
 * re-enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisableAtStart : MonoBehaviour
{
    public float time = 0.6f;
    void OnEnable()
    {
        StartCoroutine("DisableObj");
    }
    IEnumerator DisableObj()
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
