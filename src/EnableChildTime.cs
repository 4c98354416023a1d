/*
 * After each enable, it activates one child every time seconds, the first at once, and stops on
 * the tick after all children are on.
 */
using UnityEngine;

public class EnableChildTime : MonoBehaviour
{
    public float time = 8.8f;
    int sibling;
    void OnEnable()
    {
        sibling = 0;
        InvokeRepeating("Enable", 0, time);
    }

    void Enable()
    {

        if (sibling < transform.childCount)
        {
            transform.GetChild(sibling).gameObject.SetActive(true);
            sibling++;
        }
        else
        {
            CancelInvoke();
        }

    }

}
