/*
 * Drives a skin selector with seven slots. One slot is active at a time: the slot index picks a
 * looping texture animation on this object's MeshRenderer, a power flag in Powers, a price and a
 * shop label. Awake marks slot 0, then starts the changeTexture coroutine, which first swaps in
 * the slot saved under PlayerPrefs "CharacterSelect" and then restarts itself to animate. NextSkin
 * and PreviousSkin move the active slot in a ring and restart the coroutine. While a "Bubble Text"
 * object exists, Update refreshes the shop UI every frame, and SelectSkin buys or confirms the
 * slot shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TexAnimHandler : MonoBehaviour {

	/// <summary>
	/// Texture sets by slot: 0 Robot, 1 EvilRobot, 2 EyeTexures, 3 SmileTexures, 4 Alein, 5
	/// EvilSkull, 6 Zombie. Each array needs enough elements for the highest index its loop reads,
	/// for example EyeTexures at least 7 and Alein at least 6.
	/// </summary>
	public Texture2D[] EyeTexures;
	public Texture2D[] SmileTexures;
	public Texture2D[] Zombie;
	public Texture2D[] EvilSkull;
	public Texture2D[] Robot;
	public Texture2D[] Alein;
	public Texture2D[] RetardRobot;
	public Texture2D[] EvilRobot;


	/// <summary>
	/// One flag per slot, same indexing as TextureAnim. Awake fills it from PlayerPower, but once a
	/// slot's animation loop runs, every entry is cleared except that slot's own.
	/// </summary>
	public bool[] Powers = new bool[7];


	private void Awake()
	{
		// Index order here must match the slot order used by changeTexture, which sets Powers[k]
		// for slot k.
		Powers[0] = PlayerPower.Fire;
		Powers[1] = PlayerPower.Beam;
		Powers[2] = PlayerPower.Eye;
		Powers[3] = PlayerPower.Life;
		Powers[4] = PlayerPower.Ufo;
		Powers[5] = PlayerPower.SlowMo;
		Powers[6] = PlayerPower.Skull;


		// Clears every slot so that exactly one can be marked; the Update and SelectSkin chains
		// assume a single true flag.
		for (int i = 0; i < TextureAnim.Length; i++)
		{
			TextureAnim[i] = false;
        }

		// Slot 0 is a placeholder until the coroutine's first pass replaces it with the saved
		// choice.
		TextureAnim[0] = true;
        StartTexture = true;

        // Started by name so that NextSkin and PreviousSkin can stop it with
        // StopCoroutine("changeTexture"); a coroutine started by reference could not be stopped
        // that way.
        StartCoroutine("changeTexture");

  }

    private void Update()
    {
  
    // A projectile, recognised by its name including the spawned clone name, mirrors the player's
    // current texture every frame, so shots follow whatever skin frame the player shows. The Find
    // call runs twice per frame.
    if ((gameObject.name == "Shot" || gameObject.name == "Shot(Clone)") && (GameObject.Find("Player") != null))
        {
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = GameObject.Find("Player").GetComponent<MeshRenderer>().material.mainTexture;
        }

        // The shop UI exists only in the selection scene; elsewhere this whole block is skipped
        // and only the texture animation matters.
        if (GameObject.Find("Bubble Text") != null)
        {
            // Slots are tested in the order 5,4,3,2,1,0,6. Because only one flag is true, this
            // order does not change the result. Each unlockable branch reads "SkinN": 1 means
            // owned, so the name shows, the lock hides and the button label is the owned one. Any
            // other value, including a missing key, shows the price, the lock and the buy label.
            if (TextureAnim[5])
            {
                // Slot 5 costs 200 in SelectSkin, and the price text shown here must be kept equal
                // to that value by hand.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能：放缓时间";
                if (PlayerPrefs.GetInt("Skin5") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "小骷";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "200 Diamonds";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "购买";
                }
            }
            else
                if (TextureAnim[4])
            {
                // Slot 4: ownership key "Skin4", price 150.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能：召唤UFO";
                if (PlayerPrefs.GetInt("Skin4") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "X";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "150 Diamonds";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "购买";
                }
            }
            else
                if (TextureAnim[3])
            {
                // Slot 3: ownership key "Skin3", price 100.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能：附加1条生命";
                if (PlayerPrefs.GetInt("Skin3") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "琳";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "100 Diamonds";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "购买";
                }
            }
            else
                 if (TextureAnim[2])
            {
                // Slot 2: ownership key "Skin2", price 50.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能：召唤更多眼睛";
                if (PlayerPrefs.GetInt("Skin2") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "闪灵眼";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "50 Diamonds";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "购买";
                }
            }
            else
                if (TextureAnim[1])
            {
                // Slot 1: ownership key "Skin1", price 25.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能：激光射击";
                if (PlayerPrefs.GetInt("Skin1") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "恶魔小子";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "25 Diamonds";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "购买";
                }
            }
            else
                      if (TextureAnim[0])
			{
                // Slot 0 has no ownership key, so it is always shown unlocked with the owned
                // label.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能：克隆射击。";
                GameObject.Find("Bubble Text").GetComponent<Text>().text = "几何先生";
                GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
            }else if (TextureAnim[6])
            {
                // Slot 6: ownership key "Skin6", price 250, the highest.
                GameObject.Find("PowerUpTxt").GetComponent<Text>().text = "特殊技能：使用护盾";
                if (PlayerPrefs.GetInt("Skin6") == 1)
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "重塑";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(false);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "选择";
                }
                else
                {
                    GameObject.Find("Bubble Text").GetComponent<Text>().text = "250 Diamonds";
                    GameObject.Find("Cube Panel").transform.Find("Buble").transform.Find("Lock").gameObject.SetActive(true);
                    GameObject.Find("TextName").transform.Find("Change").transform.Find("Text").GetComponent<Text>().text = "购买";
                }
            }
        }


    }



    /// <summary>
    /// Handler for the shop button. For the active slot it follows one of three paths. If the slot
    /// is already owned, it plays the leave-shop animations. If the slot is not owned and the
    /// player can afford it, it stores ownership, deducts the price and leaves the shop in the same
    /// way. If the player cannot afford it, it only plays a "Scale" trigger on the bubble. Example:
    /// with 120 diamonds, slot 4 (150) only triggers Scale, while slot 3 (100) becomes owned and
    /// leaves 20 diamonds.
    /// </summary>
    public void SelectSkin()
    {
       
        if (TextureAnim[5])
        {
            if (PlayerPrefs.GetInt("Skin5") == 1)
            {
                // Owned path: the camera "SkinsOff" and panel "Next" triggers close the selector,
                // the select element is shown, the change button is hidden and the main menu
                // button is re-enabled.
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Change").gameObject.SetActive(false);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
            }
            else
            {
                // A balance equal to the price is enough, for example exactly 200 diamonds buys
                // slot 5 and leaves 0.
                if (PlayerPrefs.GetInt("Diamonds") >= 200)
                {
                    // Ownership is written before the balance is reduced; the next Update frame
                    // then reads "Skin5" as 1 and switches the label to owned.
                    PlayerPrefs.SetInt("Skin5", 1);
                    PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 200);

                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;

                }
                else
                {
                    // Not enough diamonds: nothing is saved, and only the bubble's animation
                    // plays.
                    GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
                }
            }
        }
        else  if (TextureAnim[4])
        {
            // Same pattern as slot 5, with key "Skin4" and price 150.
            if (PlayerPrefs.GetInt("Skin4") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else
            {
                if (PlayerPrefs.GetInt("Diamonds") >= 150)
                {
                    PlayerPrefs.SetInt("Skin4", 1);
                    PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 150);

                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;

                }
                else
                {
                    GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
                }
            }
        }
        else  if (TextureAnim[3])
        {
            // Same pattern, with key "Skin3" and price 100.
            if (PlayerPrefs.GetInt("Skin3") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else
            {
                if (PlayerPrefs.GetInt("Diamonds") >= 100)
                {
                    PlayerPrefs.SetInt("Skin3", 1);
                    PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 100);

                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;

                }
                else
                {
                    GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
                }
            }
        }
        else  if (TextureAnim[2])
        {
            // Same pattern, with key "Skin2" and price 50.
            if (PlayerPrefs.GetInt("Skin2") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else
            {
                if (PlayerPrefs.GetInt("Diamonds") >= 50)
                {
                    PlayerPrefs.SetInt("Skin2", 1);
                    PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 50);

                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                }
                else
                {
                    GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
                }
            }
        }
        else  if (TextureAnim[1])
        {
            // Same pattern, with key "Skin1" and price 25.
            if (PlayerPrefs.GetInt("Skin1") == 1)
            {
                GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                GameObject.Find("Change").gameObject.SetActive(false);
            }
            else
            {
                if (PlayerPrefs.GetInt("Diamonds") >= 25)
                {
                    PlayerPrefs.SetInt("Skin1", 1);
                    PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 25);

                    GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
                    GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
                    GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
                    GameObject.Find("Change").gameObject.SetActive(false);
                    GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
                }
                else
                {
                    GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
                }
            }
        }
        else  if (TextureAnim[0]) 
        {
            // Slot 0 is free, so it always takes the leave-shop path with no balance check.
            GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
            GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
            GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
            GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
            GameObject.Find("Change").gameObject.SetActive(false);
        }
		else if (TextureAnim[6])
		{
				// Same pattern, with key "Skin6" and price 250.
				if (PlayerPrefs.GetInt("Skin6") == 1)
				{
					GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
					GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
					GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
					GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;
					GameObject.Find("Change").gameObject.SetActive(false);
				}
				else
				{
					if (PlayerPrefs.GetInt("Diamonds") >= 250)
					{
						PlayerPrefs.SetInt("Skin6", 1);
						PlayerPrefs.SetInt("Diamonds", PlayerPrefs.GetInt("Diamonds") - 250);

						GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("SkinsOff");
						GameObject.Find("Cube Panel").GetComponent<Animator>().SetTrigger("Next");
						GameObject.Find("TextName").transform.Find("Select").gameObject.SetActive(true);
						GameObject.Find("Change").gameObject.SetActive(false);
						GameObject.Find("Main Menu").GetComponent<Button>().enabled = true;

					}
					else
					{
						GameObject.Find("Buble").GetComponent<Animator>().SetTrigger("Scale");
					}
				}
			}


	}



    /// <summary>
    /// Moves the active slot forward in the ring 0→1→…→6→0. Exactly one branch fires because only
    /// one flag is true. It sets the new flag before clearing the old one.
    /// </summary>
    public void NextSkin()
	{
        if (TextureAnim[5])
        {
            TextureAnim[6] = true;
            // The browsed slot is saved as the character choice right away, before any purchase.
            // The next start of changeTexture with StartTexture set then restores this slot,
            // whether or not it is owned.
            PlayerPrefs.SetInt("CharacterSelect", 6);
            TextureAnim[5] = false;

        }
        else
         if (TextureAnim[4])
		{
			TextureAnim[5] = true;
			PlayerPrefs.SetInt("CharacterSelect", 5);
			TextureAnim[4] = false;
		}
		else if (TextureAnim[3])
		{
			TextureAnim[4] = true;
			PlayerPrefs.SetInt("CharacterSelect", 4);
			TextureAnim[3] = false;
		}
		else if (TextureAnim[2])
		{
			TextureAnim[3] = true;
			PlayerPrefs.SetInt("CharacterSelect", 3);
			TextureAnim[2] = false;
		}
		else if (TextureAnim[1])
		{
			TextureAnim[2] = true;
			PlayerPrefs.SetInt("CharacterSelect", 2);
			TextureAnim[1] = false;
		}
		else if (TextureAnim[0])
		{
			TextureAnim[1] = true;
			PlayerPrefs.SetInt("CharacterSelect", 1);
			TextureAnim[0] = false;
		}
		else if (TextureAnim[6])
		{
			// Wrap-around: from the last slot back to slot 0.
			TextureAnim[0] = true;
			PlayerPrefs.SetInt("CharacterSelect", 0);
			TextureAnim[6] = false;
		}

		// Stop then start, so that the loop of the old slot ends and the new slot's loop begins at
		// once. StartTexture is already false here, so the saved-choice pass is skipped.
		StopCoroutine("changeTexture");
		StartCoroutine("changeTexture");
	}

	/// <summary>
	/// Mirror of NextSkin, moving backward through 6→5→…→0→6. Slot 5 is tested first, out of
	/// sequence, but with one true flag the branch order does not affect the outcome.
	/// </summary>
	public void PreviousSkin()
	{
        if (TextureAnim[5])
        {
            TextureAnim[4] = true;
            PlayerPrefs.SetInt("CharacterSelect", 4);
            TextureAnim[5] = false;

        }
        else
             if (TextureAnim[0])
		{
			// Wrap-around: from slot 0 back to the last slot, 6.
			TextureAnim[6] = true;
			PlayerPrefs.SetInt("CharacterSelect", 6);
			TextureAnim[0] = false;

		}
		else if (TextureAnim[1])
		{
			TextureAnim[0] = true;
			PlayerPrefs.SetInt("CharacterSelect", 0);
			TextureAnim[1] = false;
		}
		else if (TextureAnim[2])
		{
			TextureAnim[1] = true;
			PlayerPrefs.SetInt("CharacterSelect", 1);
			TextureAnim[2] = false;
		}
		else if (TextureAnim[3])
		{
			TextureAnim[2] = true;
			PlayerPrefs.SetInt("CharacterSelect", 2);
			TextureAnim[3] = false;
		}  else if (TextureAnim[4])
		{
			TextureAnim[3] = true;
			PlayerPrefs.SetInt("CharacterSelect", 3);
			TextureAnim[4] = false;
		}
		else if (TextureAnim[6])
		{
			TextureAnim[5] = true;
			PlayerPrefs.SetInt("CharacterSelect", 5);
			TextureAnim[6] = false;
		}


			// Same restart as in NextSkin, so the animation switches without waiting for the old
			// loop's pending delays.
			StopCoroutine ("changeTexture");
		StartCoroutine ("changeTexture");
	}



	/// <summary>
	/// Runs in two phases. The first pass, while StartTexture is set, only loads the saved slot and
	/// restarts itself. Later passes enter the while loop of the active slot and cycle that slot's
	/// frames until the coroutine is stopped. The loops are written one after another, but only the
	/// active slot's loop runs, because slots change only through NextSkin and PreviousSkin, which
	/// restart this coroutine.
	/// </summary>
	IEnumerator changeTexture()
	{

        // Startup pass: replaces the slot 0 placeholder from Awake with the persisted choice.
        if (StartTexture)
        {
            for (int i = 0; i < TextureAnim.Length; i++)
            {
                TextureAnim[i] = false;
            }
            // GetInt returns 0 when the key is absent, so a first launch selects slot 0. A stored
            // value outside 0–6 would index out of range.
            TextureAnim[PlayerPrefs.GetInt("CharacterSelect")] = true;

            // The short wait defers the animation start by roughly one frame after the saved slot
            // is applied.
            yield return new WaitForSeconds(0.01f);

            StartTexture = false;
            // Clearing StartTexture first makes the restarted copy skip this block and go straight
            // to the animation loops. The current copy then ends with yield break.
            StartCoroutine("changeTexture");
            yield break;
        }




        // Slot 0 loop: one cycle lasts 0.6 + 0.8 + 0.8 = 2.2 seconds over Robot frames 0–2.
        if (TextureAnim[0])
            while (TextureAnim[0])
            {
				// The inner loop clears Powers[i] and then sets the slot's own entry on every
				// pass. For k = 0 at i = 0, it sets false and then true again, so after the loop
				// only Powers[0] is true. This repeats every animation cycle.
				for (int i = 0; i < Powers.Length; i++)
				{
					Powers[i] = false;
					Powers[0] = true;
				}

				// The first frame appears only after this delay, so the previous texture stays
				// visible briefly after a slot change.
				yield return new WaitForSeconds(0.6f);
                gameObject.GetComponent<MeshRenderer>().material.mainTexture = Robot[0];
                yield return new WaitForSeconds(0.8f);
                gameObject.GetComponent<MeshRenderer>().material.mainTexture = Robot[1];
                yield return new WaitForSeconds(0.8f);
                gameObject.GetComponent<MeshRenderer>().material.mainTexture = Robot[2];
            }
        // Slot 1 loop: five frames at 0.13 seconds each, about 0.65 seconds per cycle, reading
        // EvilRobot[0..4].
        while (TextureAnim[1])
        {
			for (int i = 0; i < Powers.Length; i++)
			{
				Powers[i] = false;
				Powers[1] = true;
			}

			yield return new WaitForSeconds(0.13f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[0];
            yield return new WaitForSeconds(0.13f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[1];
            yield return new WaitForSeconds(0.13f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[2];
            yield return new WaitForSeconds(0.13f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[3];
            yield return new WaitForSeconds(0.13f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EvilRobot[4];
        }

        // Slot 2 loop: seven frames at 0.3 seconds each, 2.1 seconds per cycle, reading
        // EyeTexures[0..6].
        while (TextureAnim[2])
        {
			for (int i = 0; i < Powers.Length; i++)
			{
				Powers[i] = false;
				Powers[2] = true;
			}

			yield return new WaitForSeconds(0.3f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[0];
            yield return new WaitForSeconds(0.3f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[1];
            yield return new WaitForSeconds(0.3f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[2];
            yield return new WaitForSeconds(0.3f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[3];
            yield return new WaitForSeconds(0.3f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[4];
            yield return new WaitForSeconds(0.3f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[5];
            yield return new WaitForSeconds(0.3f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EyeTexures[6];
        }
        // Slot 3 loop: two frames, 0.4 seconds apart, 0.8 seconds per cycle.
        while (TextureAnim[3])
        {
			for (int i = 0; i < Powers.Length; i++)
			{
				Powers[i] = false;
				Powers[3] = true;
			}

			yield return new WaitForSeconds(0.4f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = SmileTexures[0];

            yield return new WaitForSeconds(0.4f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = SmileTexures[1];
        }
        // Slot 4 loop: a 0.6-second lead-in, five waits of 0.23 seconds between the six Alein
        // frames and a 0.5-second hold on the last frame. One cycle is 0.6 + 1.15 + 0.5 = 2.25
        // seconds.
        while (TextureAnim[4])
        {
			for (int i = 0; i < Powers.Length; i++)
			{
				Powers[i] = false;
				Powers[4] = true;
			}

			yield return new WaitForSeconds(0.6f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = Alein[0];
            yield return new WaitForSeconds(0.23f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = Alein[1];
            yield return new WaitForSeconds(0.23f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = Alein[2];
            yield return new WaitForSeconds(0.23f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = Alein[3];
            yield return new WaitForSeconds(0.23f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = Alein[4];
            yield return new WaitForSeconds(0.23f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = Alein[5];
            // The trailing wait holds Alein[5] before the next cycle's 0.6-second wait.
            yield return new WaitForSeconds(0.5f);
        }
        // Slot 5 loop: two EvilSkull frames, 0.33 seconds apart, 0.66 seconds per cycle.
        while (TextureAnim[5])
        {
			for (int i = 0; i < Powers.Length; i++)
			{
				Powers[i] = false;
				Powers[5] = true;
			}

			yield return new WaitForSeconds(0.33f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EvilSkull[0];
            yield return new WaitForSeconds(0.33f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = EvilSkull[1];
        }
        // Slot 6 loop: the slowest cycle, two Zombie frames 1.2 seconds apart, 2.4 seconds per
        // cycle.
        while (TextureAnim[6])
        {
			for (int i = 0; i < Powers.Length; i++)
			{
				Powers[i] = false;
				Powers[6] = true;
			}

			yield return new WaitForSeconds(1.2f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = Zombie[0];
            yield return new WaitForSeconds(1.2f);
            gameObject.GetComponent<MeshRenderer>().material.mainTexture = Zombie[1];
        }

    }








    /// <summary>
    /// Read by changeTexture to choose the saved-choice pass. It starts true and is set back to
    /// true in Awake, and it turns false after the first pass.
    /// </summary>
    bool StartTexture = true;
    /// <summary>
    /// The active slot, indexed 0–6. Every method here expects exactly one entry to be true.
    /// </summary>
    bool[] TextureAnim = new bool[7];
}
