// The engine's part in building a runner level: the fewest scene objects that the scripts look up, and
// blank placeholder assets under the Resources paths that a run loads. Engine scenes and art are not
// written: a prefab is an empty object, a clip or material a blank one.
using UnityEngine;
using UnityEngine.UI;

public static class RunnerLevel
{
    /// <summary>The height at which the player rests on the floor.</summary>
    public const float RestY = 0.5f;

    /// <summary>Builds the level (PlayerPower reads CharacterSelect as it is added) and returns the player.</summary>
    public static GameObject Build()
    {
        foreach (var clip in new[] { "Jump", "Enter1", "Crash Hit" })
            Host.AddAsset(clip, new AudioClip());
        foreach (var material in new[] { "TurnOn", "neonPurp" })
            Host.AddAsset(material, new Material());
        Prefab("CrashParticles");
        Prefab("CircleParticles");

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>().clip = new AudioClip { length = 60f };
        camera.AddComponent<gamemanager>();
        camera.AddComponent<PlayerPower>();
        camera.AddComponent<Spectrum>();

        Cube("Floor", "Floor").transform.position = new Vector3(0, -0.5f, 0);

        new GameObject("Power Bar").AddComponent<Image>();
        new GameObject("2");
        new GameObject("Heart 2");
        var retry = Child(new GameObject("GUI Settings"), "Retry Panel");
        Child(Child(retry, "Retry Button"), "Txt1").AddComponent<Text>();
        Child(retry, "Title").AddComponent<Text>();
        Child(retry, "Percentage").SetActive(false);
        retry.SetActive(false);
        Child(new GameObject("Score"), "HighScorePanel").SetActive(false);
        var points = new GameObject("Score Points");
        points.AddComponent<Text>();
        points.AddComponent<ScoreUpdate>();
        var stuff = new GameObject("Stuff");
        foreach (var name in new[] { "GravityUp", "GravityDown", "FinishLine" })
            Child(stuff, name).SetActive(false);
        stuff.transform.Find("FinishLine").gameObject.AddComponent<BoxCollider>();

        Body(Prefab("EyeClone"), -2.1f);
        return Body(new GameObject("Player"), -1.1f);
    }

    /// <summary>A player body resting on the floor at x: the player, or the Eye power's clone prefab.</summary>
    static GameObject Body(GameObject body, float x)
    {
        body.tag = "Player";
        body.transform.position = new Vector3(x, RestY, 0);
        body.AddComponent<Rigidbody>();
        body.AddComponent<BoxCollider>();
        body.AddComponent<MeshRenderer>();
        body.AddComponent<PlayerMovement>();
        return body;
    }

    /// <summary>A cube or floor as the scripts expect it: renderer, collider, ObstacleCube, Obstacle child.</summary>
    public static GameObject Cube(string name, string tag)
    {
        var cube = new GameObject(name) { tag = tag };
        cube.AddComponent<MeshRenderer>();
        cube.AddComponent<BoxCollider>();
        cube.AddComponent<ObstacleCube>();
        Child(cube, "Obstacle");
        return cube;
    }

    /// <summary>A blank prefab under a Resources path; build it before adding its scripts.</summary>
    public static GameObject Prefab(string path)
    {
        var prefab = new GameObject(path);
        Host.AddAsset(path, prefab);
        return prefab;
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }
}
