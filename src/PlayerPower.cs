using UnityEngine;

/// <summary>
/// The power of the selected character slot, in TexAnimHandler's slot order: 0 Fire, 1 Beam, 2 Eye,
/// 3 Life, 4 Ufo, 5 SlowMo, 6 Skull. Sits on the Main Camera; PlayerMovement.GameOver turns it off.
/// </summary>
public class PlayerPower : MonoBehaviour {

    public static bool Fire, Beam, Eye, Life, Ufo, SlowMo, Skull;

    void Awake () {
        int slot = PlayerPrefs.GetInt("CharacterSelect");
        Fire = slot == 0;
        Beam = slot == 1;
        Eye = slot == 2;
        Life = slot == 3;
        Ufo = slot == 4;
        SlowMo = slot == 5;
        Skull = slot == 6;
        // PlayerMovement re-reads its lives from "Life" while Eye or Life is on: one spare life.
        if (Eye || Life)
        {
            PlayerPrefs.SetInt("Life", 2);
        }
        // The Skull's skill is the shield that PlayerMovement reads.
        PlayerPrefs.SetInt("Shield", Skull ? 1 : 0);
    }

    void Start () {
        // The Eye's spare life is a second body, "EyeClone(Clone)", that runs on once the player is hit.
        if (Eye)
        {
            GameObject clone = Resources.Load("EyeClone") as GameObject;
            Instantiate(clone, clone.transform.position, clone.transform.rotation);
        }
    }
}
