/*
 * Keeps the first instance alive across scene loads and resets "Restart" once. The static flag
 * makes every later copy destroy itself.
 */
using UnityEngine;

public class DontDestroySetUP : MonoBehaviour {

    bool returnOther;
    static bool created = false;


    void Awake()
    {
       if (!created)
        {
            // this is the first instance - make it persist
            DontDestroyOnLoad(this.gameObject);
            PlayerPrefs.SetInt("Restart", 0);

            created = true;
        }
       else
        {
            returnOther = true;
            Destroy(gameObject);		
        }

    }


}
