/*
 * Checks the UFO through three outcomes: pulling in the player and then flying while input is held
 * or released, finishing a level through a trigger, and crashing into a wall. Ufo() and Runner()
 * set up the scene, and FinishLine and RunnerLevel.Prefab add what the finish and crash paths
 * need.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UfoTests : EngineTest
{
    [Fact]
    public void TheUfoTakesThePlayerEntersClimbsWhileHeldAndSinksOnRelease()
    {
        new GameObject("Power Bar");
        var ufo = Ufo();
        ufo.transform.position = new Vector3(3, 1, 0);
        ufo.teleportSuck = true;
        // After 1.2 s the UFO carries the Player tag, the teleport effect and power bar are
        // hidden, and it is left of x 0; a held press then lifts it above 2, and release drops it
        // below 1.
        Host.Run(1.2f);
        Assert.False(ufo.enter);
        Assert.Equal("Player", ufo.tag);
        Assert.False(Shown("UfoTeleport"));
        Assert.False(Shown("Power Bar"));
        Assert.True(ufo.transform.position.x < 0);
        Host.MouseDown(540, 1000);
        Host.Run(1f);
        Assert.True(ufo.transform.position.y > 2);
        Host.MouseUp(540, 1000);
        Host.Run(1f);
        Assert.True(ufo.transform.position.y < 1);
    }

    [Fact]
    public void TheUfoReachingTheFinishThroughATriggerCompletesTheLevel()
    {
        PlayerPrefs.SetInt("LvlSelected", 3);
        Runner();
        var ufo = Ufo();
        ufo.SendMessage("OnTriggerEnter", FinishLine());
        Assert.Equal("Level Complete", Title());
        Assert.Equal("Next", GameObject.Find("Txt1").GetComponent<Text>().text);
        // With level 3 selected, finishing sets LvlUnlocked to 4 and GameOver to 1.
        Assert.Equal(4, Pref("LvlUnlocked"));
        Assert.Equal(1, Pref("GameOver"));
    }

    [Fact]
    public void TheUfoCrashingEjectsANewPlayer()
    {
        var player = Runner();
        var ufo = Ufo();
        RunnerLevel.Prefab("UfoEnterance");
        var spare = RunnerLevel.Prefab("Player2");
        spare.AddComponent<BoxCollider>();
        spare.AddComponent<Rigidbody>();
        ufo.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall")));
        // The crash destroys the old player, hides the UFO's mesh and sends a Player upward; three
        // seconds later the UFO is gone, the time scale is 1 and the new player's collider is on.
        Host.Step();
        Assert.False(player);
        var ejected = GameObject.Find("Player");
        Assert.True(ejected.GetComponent<Rigidbody>().velocity.y > 0);
        Assert.False(ufo.GetComponent<MeshRenderer>().enabled);
        Host.Run(3f);
        Assert.False(ufo);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(ejected.GetComponent<BoxCollider>().enabled);
    }
}
