// The tests' one shared helper: every test starts from an empty engine stand-in and builds the scene
// objects that the scripts look up, joined as the example joins them (RunnerLevel).
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected EngineTest()
    {
        Host.Reset();
        Random.InitState(7);
    }

    /// <summary>The example's runner level with the chosen character slot, after its first frame.</summary>
    protected static PlayerMovement Runner(int character = 0)
    {
        PlayerPrefs.SetInt("CharacterSelect", character);
        var player = RunnerLevel.Build();
        Host.Step();
        return player.GetComponent<PlayerMovement>();
    }

    protected static GameObject MainCamera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    protected static void Tap(float y = 1200)
    {
        Host.MouseDown(540, y);
        Host.MouseUp(540, y);
        Host.Run(0.05f);
    }

    /// <summary>A swipe by screen pixels, y upward.</summary>
    protected static void Swipe(float dx, float dy)
    {
        Host.MouseDown(540, 1000);
        Host.MouseUp(540 + dx, 1000 + dy);
        Host.Run(0.05f);
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static Image Bar() => GameObject.Find("Power Bar").GetComponent<Image>();
    protected static string Title() => GameObject.Find("Retry Panel").transform.Find("Title").GetComponent<Text>().text;
    protected static Collider FinishLine() => GameObject.Find("Stuff").transform.Find("FinishLine").GetComponent<BoxCollider>();

    protected static UfoAnimate Ufo()
    {
        var ufo = new GameObject("UFO Plane");
        ufo.AddComponent<MeshRenderer>();
        ufo.AddComponent<CapsuleCollider>().enabled = false;
        var teleport = RunnerLevel.Child(ufo, "UfoTeleport");
        teleport.AddComponent<SpriteRenderer>();
        teleport.AddComponent<BoxCollider>();
        RunnerLevel.Child(teleport, "Suck").AddComponent<ParticleSystem>();
        RunnerLevel.Child(ufo, "fx");
        RunnerLevel.Child(ufo, "Line");
        var animate = ufo.AddComponent<UfoAnimate>();
        animate.Ufo = new Texture2D[7];
        return animate;
    }
}
