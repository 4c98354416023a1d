/*
 * Checks the two progress bars. The music bar fills with play time over the camera clip's length,
 * and the distance bar fills as the player nears the finish line.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BarsTests : EngineTest
{
    [Fact]
    public void TheMusicBarFillsOverTheClipAndShowsTheFinishAt95Percent()
    {
        Runner();
        // A 10 s clip makes the fill easy to read: 5 s in, the fill is about 0.5 and the text is
        // its rounded percent, such as "50%".
        Camera.main.GetComponent<AudioSource>().clip.length = 10f;
        var bar = new GameObject("Music Bar");
        bar.AddComponent<Image>();
        var percentage = RunnerLevel.Child(bar, "Percentage").AddComponent<Text>();
        bar.AddComponent<Countdown>();
        Host.Run(5f);
        float fill = bar.GetComponent<Image>().fillAmount;
        Assert.InRange(fill, 0.49f, 0.52f);
        Assert.Equal(Math.Round(fill * 100) + "%", percentage.text);
        // At about 9.3 s the spectrum still runs and no finish line shows; by about 9.7 s the
        // spectrum stops and FinishLine appears.
        Host.Run(4.3f);
        Assert.True(Camera.main.GetComponent<Spectrum>().enabled);
        Assert.False(Shown("FinishLine"));
        Host.Run(0.4f);
        Assert.False(Camera.main.GetComponent<Spectrum>().enabled);
        Assert.True(Shown("FinishLine"));
    }

    [Fact]
    public void TheDistanceBarFillsAsThePlayerNearsTheFinishWhileTheRunLasts()
    {
        var player = new GameObject("Player");
        new GameObject("FinishLine").transform.position = new Vector3(101, 0, 0);
        var bar = new GameObject("Distance Bar").AddComponent<Image>();
        bar.gameObject.AddComponent<FinishDist>();
        Host.Step();
        Assert.InRange(bar.fillAmount, -0.02f, 0f);
        player.transform.position = new Vector3(51, 0, 0);
        Host.Step();
        Assert.Equal(0.5f, bar.fillAmount, 3);
        // Once GameOver is saved, moving the player onto the finish leaves the fill at 0.5.
        PlayerPrefs.SetInt("GameOver", 1);
        player.transform.position = new Vector3(101, 0, 0);
        Host.Step();
        Assert.Equal(0.5f, bar.fillAmount, 3);
    }
}
