/*
 * Once time seconds have passed after start, it destroys the object, or only deactivates it when
 * Disable is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyObjectSec : MonoBehaviour
{
    public float time = 1f;
    public bool Disable;
    void Start()
    {

        if(Disable)
        {
            StartCoroutine("DisableYield");
        }
        else
        {
            Destroy(gameObject, time);
        }

    }
    IEnumerator DisableYield()
    {
        yield return new WaitForSeconds(time);
        gameObject.SetActive(false);
    }
}
