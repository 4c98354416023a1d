/*
 * Fills a progress bar over the length of the main camera's music clip and shows the progress as a
 * percentage. Near the end, it disables the Spectrum component and reveals the finish line.
 */
using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour{
    float timer;
    float intTimer;

    void OnEnable()
    {
        timer = 0;
        intTimer = 0;
        // Ticks every 0.1 s. Each tick adds 0.1 divided by the clip length, so a 60 s clip fills
        // in 600 ticks.
        InvokeRepeating("UpdateBar", 0, 0.1f);
        PlayerPrefs.SetFloat("MusicDuration", GameObject.Find("Main Camera").GetComponent<AudioSource>().clip.length);
        PlayerPrefs.SetInt("MusicDurationInt", (int)GameObject.Find("Main Camera").GetComponent<AudioSource>().clip.length);
    }
	// Update is called once per frame
	void Update () {
        GetComponent<Image>().fillAmount = timer;
        // intTimer uses the whole-second length, so it runs slightly ahead of timer. InverseLerp
        // clamps it to 0–1, capping the text at 100%.
        int percentage = System.Convert.ToInt32((Mathf.InverseLerp( 0f, 1f, intTimer) * 100));
        transform.Find("Percentage").GetComponent<Text>().text = percentage + "%";
        PlayerPrefs.SetInt("PercentageInt", percentage);
        // This repeats every frame once timer passes 0.95.
        if(timer > 0.95f)
        {
            GameObject.Find("Main Camera").GetComponent<Spectrum>().enabled = false;
            GameObject.Find("Stuff").transform.Find("FinishLine").gameObject.SetActive(true);
        }
    }
    void UpdateBar()
    {
        timer += 0.1f / PlayerPrefs.GetFloat("MusicDuration");
        intTimer += 0.1f / PlayerPrefs.GetInt("MusicDurationInt");

    }

}
