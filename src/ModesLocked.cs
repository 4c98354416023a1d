/*
 * Shows or hides a level button's Locked child every frame from the LvlUnlocked preference, and
 * enables the button when the level is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModesLocked : MonoBehaviour {

    void Update()
    {
        if(gameObject.name != "Extreme Level")
        {
            int Levels;
            // The object's name, from its fifth character on, must be an integer.
            Levels = int.Parse(gameObject.name.Substring(4));
            // A level is locked when its number exceeds LvlUnlocked; with 3 unlocked, levels 1 to
            // 3 are open and 4 stays locked.
            if (Levels >= PlayerPrefs.GetInt("LvlUnlocked") + 1)
            {
                gameObject.transform.Find("Locked").gameObject.SetActive(true);
            }
            else
            {
                gameObject.transform.Find("Locked").gameObject.SetActive(false);
                GetComponent<Button>().interactable = true;
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("LvlUnlocked") >= 17)
            {
                gameObject.transform.Find("Locked").gameObject.SetActive(false);
                GetComponent<Button>().interactable = true;
            }
            else
                gameObject.transform.Find("Locked").gameObject.SetActive(true);
        }
        
    }
}
