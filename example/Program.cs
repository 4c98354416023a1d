// The start: does the engine's part for one runner level on the engine stand-in, plays a few seconds
// of a run (input, frames, the floor's collisions) and prints what the scripts did after each step.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject player, floor;
    /// <summary>
    /// Whether the host last saw the player resting on the floor; the level builds the player at
    /// RestY, so this starts true.
    /// </summary>
    static bool grounded = true;

    static void Main()
    {
        player = RunnerLevel.Build();
        floor = GameObject.Find("Floor");
        var block = new GameObject("Block") { tag = "Cubes2" };
        Frames(6, "level started");
        Tap();
        Frames(12, "tap: jump");
        Tap();
        Frames(12, "tap: double jump");
        Tap();
        Frames(12, "tap: third jump refused");
        // Steps one frame at a time without printing until Frames sees the player drop back to the
        // floor; the next frame then prints the landing.
        while (!grounded)
            Frames(1, null);
        Frames(1, "landed on the floor");
        // The press and the release both arrive before the next frame, 400 pixels apart along x: a
        // press moved to the right.
        Host.MouseDown(300, 1000);
        Host.MouseUp(700, 1000);
        Frames(15, "swipe right: boost");
        Host.PressButton("GravitySwitch");
        Frames(30, "GravitySwitch button");
        Console.WriteLine($"{"",-26}gravity indicator up: {GameObject.Find("GravityUp") != null}, time scale {Time.timeScale:F2}");
        // No collision solver runs, so the hit on the Block is delivered by hand as a message.
        player.SendMessage("OnCollisionEnter", new Collision(block));
        Frames(1, "hit an obstacle");
        Console.WriteLine($"retry panel shown: {GameObject.Find("Retry Panel") != null}, high score stored: {PlayerPrefs.GetInt("HighScore")}");
    }

    /// <summary>
    /// The press and release come at one point before any frame steps, so the press lasts no game
    /// time.
    /// </summary>
    static void Tap()
    {
        Host.MouseDown(540, 1200);
        Host.MouseUp(540, 1200);
    }

    /// <summary>Steps frames; the host stands for the collision solver, landing the player on the floor.</summary>
    static void Frames(int count, string step)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Step();
            // Once the player object is destroyed it tests false; frames still step so the rest of
            // the scene keeps running.
            if (!player)
                continue;
            var body = player.GetComponent<Rigidbody>();
            // The 0.01 margin keeps a body resting at RestY from counting as airborne.
            if (player.transform.position.y > RunnerLevel.RestY + 0.01f)
                grounded = false;
            else if (player.transform.position.y < RunnerLevel.RestY)
            {
                // Below the rest height the player is snapped back onto the floor and its fall is
                // stopped, while its x speed is kept.
                player.transform.position = new Vector3(player.transform.position.x, RunnerLevel.RestY, 0);
                body.velocity = new Vector3(body.velocity.x, 0, 0);
                // The floor's collision and trigger messages go out only on the landing frame, not
                // on every frame spent resting.
                if (!grounded)
                {
                    grounded = true;
                    player.SendMessage("OnCollisionEnter", new Collision(floor));
                    player.SendMessage("OnTriggerEnter", floor.GetComponent<BoxCollider>());
                }
            }
        }
        if (step != null)
            Print(step);
    }

    static void Print(string step)
    {
        string body = player
            ? $"pos {(Vector2)player.transform.position} vel {(Vector2)player.GetComponent<Rigidbody>().velocity}"
            : "player gone";
        Console.WriteLine($"{step,-26}{body,-36} Power Bar {GameObject.Find("Power Bar").GetComponent<Image>().fillAmount:F2}" +
            $"  score {GameObject.Find("Score Points").GetComponent<Text>().text}  GameOver {PlayerPrefs.GetInt("GameOver")}" +
            $"  high score {PlayerPrefs.GetInt("HighScore")}");
    }
}
