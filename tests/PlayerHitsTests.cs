/*
 * Tests what the runner's player does on each kind of contact: landings that score, obstacles that
 * end the run, and the spare lives, shield, drop and UFO that change this. Each test builds the
 * level with Runner and a character slot. It then sends OnCollisionEnter or OnTriggerEnter to the
 * player by hand and steps frames before reading saved prefs and scene objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerHitsTests : EngineTest
{
    [Fact]
    public void LandingsScoreAndAnObstacleEndsTheGame()
    {
        var player = Runner();
        RunnerLevel.Prefab("CubeOutline");
        var cube = RunnerLevel.Cube("Cube", "Cubes");
        // Landing on a Cubes-tagged cube scores 1, lights it with neonPurp, marks it as triggered
        // and adds an outline clone.
        player.SendMessage("OnCollisionEnter", new Collision(cube));
        Assert.Equal(1, Pref("Score"));
        Assert.Same(Resources.Load("neonPurp"), cube.GetComponent<MeshRenderer>().material);
        Assert.True(cube.GetComponent<ObstacleCube>().Triggered);
        Assert.True(Shown("CubeOutline(Clone)"));
        var floor = GameObject.Find("Floor");
        // Landing lights the floor with TurnOn, and entering its trigger hides its Obstacle child
        // and raises the score to 2.
        player.SendMessage("OnCollisionEnter", new Collision(floor));
        Assert.Same(Resources.Load("TurnOn"), floor.GetComponent<MeshRenderer>().material);
        player.SendMessage("OnTriggerEnter", floor.GetComponent<BoxCollider>());
        Assert.False(floor.transform.Find("Obstacle").gameObject.activeSelf);
        Assert.Equal(2, Pref("Score"));

        Host.Step();
        // A Cubes2 block ends the run. LvlSelected is unset and so reads 0, which makes the score
        // of 2 the new HighScore; the player is removed and PlayerPower is disabled.
        player.SendMessage("OnCollisionEnter", new Collision(RunnerLevel.Cube("Block", "Cubes2")));
        Host.Step();
        Assert.True(Shown("Retry Panel"));
        Assert.Equal(1, Pref("GameOver"));
        Assert.Equal(2, Pref("HighScore"));
        Assert.False(Shown("Player"));
        Assert.False(Camera.main.GetComponent<PlayerPower>().enabled);
    }

    [Fact]
    public void TheLifePowersSpareLifeTakesTheFirstHit()
    {
        // Slot 3 turns on the Life power, which gives two lives.
        var player = Runner(3);
        Assert.True(PlayerPower.Life);
        Assert.Equal(2, player.Life);
        RunnerLevel.Prefab("ExplodeFx");
        var spike = Obstacle(new GameObject("Spikes"));
        player.SendMessage("OnTriggerEnter", spike);
        Host.Step();
        Assert.Equal(1, player.Life);
        // The first hit removes the object named 2 and leaves the run going; the second hit ends
        // it.
        Assert.False(Shown("2"));
        Assert.Equal(0, Pref("GameOver"));
        player.SendMessage("OnTriggerEnter", spike);
        Host.Step();
        Assert.Equal(1, Pref("GameOver"));
    }

    [Fact]
    public void AShieldBreaksObstaclesButNotTheFloors()
    {
        // Slot 6 gives a shield: a spike under Spikes is destroyed, but an obstacle under the
        // Floor still ends the run.
        var player = Runner(6);
        RunnerLevel.Prefab("ExplodeFx");
        var spike = Obstacle(new GameObject("Spikes"));
        player.SendMessage("OnTriggerEnter", spike);
        Host.Step();
        Assert.False(spike);
        Assert.Equal(0, Pref("GameOver"));
        player.SendMessage("OnTriggerEnter", Obstacle(GameObject.Find("Floor")));
        Host.Step();
        Assert.Equal(1, Pref("GameOver"));
    }

    [Fact]
    public void ADropKillsRobotsUntilShortlyAfterLanding()
    {
        var player = Runner();
        RunnerLevel.Prefab("ExplodeFx");
        // The player is rising at 3 when the drop starts. During the drop a robot clone is
        // destroyed, and 1.3 s after landing a new robot ends the run.
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 3, 0);
        player.StartDrop();
        var robot = new GameObject("Roboto(Clone)") { tag = "Cubes2" };
        player.SendMessage("OnCollisionEnter", new Collision(robot));
        Host.Step();
        Assert.False(robot);
        player.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Floor")));
        Host.Run(1.3f);
        Assert.Equal(0, Pref("GameOver"));
        player.SendMessage("OnCollisionEnter", new Collision(new GameObject("Roboto(Clone)") { tag = "Cubes2" }));
        Host.Step();
        Assert.Equal(1, Pref("GameOver"));
    }

    [Fact]
    public void EyeLivesReplaceThePlayerUntilTheLast()
    {
        // Slot 2 spawns an EyeClone whose StartPos is -2.1. The first hit removes the player and
        // leaves the clone with one life, and a hit on the clone ends the run.
        var player = Runner(2);
        var clone = GameObject.Find("EyeClone(Clone)").GetComponent<PlayerMovement>();
        Assert.Equal(-2.1f, clone.StartPos);
        var spike = Obstacle(new GameObject("Spikes"));
        player.SendMessage("OnTriggerEnter", spike);
        Host.Run(0.1f);
        Assert.False(player);
        Assert.Equal(1, Pref("Life"));
        Assert.Equal(0, Pref("GameOver"));
        Assert.Equal(1, clone.Life);
        clone.SendMessage("OnTriggerEnter", spike);
        Host.Step();
        Assert.Equal(1, Pref("GameOver"));
        Assert.True(Shown("Retry Panel"));
    }

    [Theory]
    [InlineData(0, 7, 7, 5)]
    [InlineData(100, 7, 5, 7)]
    [InlineData(0, 3, 5, 5)]
    [InlineData(4, 7, 5, 5)]
    public void TheHighScoreIsKeptPerEndlessModeAndOnlyRaised(int level, int score, int high, int highX)
    {
        // Endless levels are those divisible by 100: level 0 keeps HighScore and level 100 keeps
        // HighScoreX. Both start at 5, so a score of 7 raises only the matching one and a score of
        // 3 raises neither. Level 4 changes neither and shows no HighScorePanel.
        PlayerPrefs.SetInt("LvlSelected", level);
        PlayerPrefs.SetInt("HighScore", 5);
        PlayerPrefs.SetInt("HighScoreX", 5);
        var player = Runner();
        PlayerPrefs.SetInt("Score", score);
        Host.Step();
        player.GameOver();
        Assert.True(Shown("Retry Panel"));
        Assert.Equal(level % 100 == 0, Shown("HighScorePanel"));
        Assert.Equal(high, Pref("HighScore"));
        Assert.Equal(highX, Pref("HighScoreX"));
    }

    [Theory]
    [InlineData(3, 2, 4)]
    [InlineData(1, 4, 4)]
    public void TheFinishLineCompletesTheLevelAndOnlyRaisesTheUnlock(int selected, int unlocked, int expected)
    {
        // Completing level 3 with 2 unlocked saves 4; completing level 1 with 4 unlocked keeps 4.
        PlayerPrefs.SetInt("LvlSelected", selected);
        PlayerPrefs.SetInt("LvlUnlocked", unlocked);
        var player = Runner();
        player.SendMessage("OnTriggerEnter", FinishLine());
        Assert.Equal(expected, Pref("LvlUnlocked"));
        Assert.Equal(1, Pref("GameOver"));
        // The retry panel's Title and the Txt1 text must switch to the completion wording.
        Assert.Equal("闯关完成", Title());
        Assert.Equal("下一关", GameObject.Find("Txt1").GetComponent<Text>().text);
    }

    [Fact]
    public void BoardingTheUfoHandsItThePlayerAndItsTeleportLiftsThePlayer()
    {
        var player = Runner();
        RunnerLevel.Prefab("UfoEnterance");
        var ufo = Ufo();
        // Colliding with the UFO starts its teleport pull, untags, disables and hides the player,
        // and spawns the entrance clone.
        player.SendMessage("OnCollisionEnter", new Collision(ufo.gameObject));
        Assert.True(ufo.teleportSuck);
        Assert.False(ufo.enter);
        Assert.Equal("Untagged", player.tag);
        Assert.False(player.enabled);
        Assert.False(player.GetComponent<MeshRenderer>().enabled);
        Assert.True(Shown("UfoEnterance(Clone)"));
        // Entering the teleport trigger turns off the player's gravity and lifts the player upward
        // faster than 5.
        player.SendMessage("OnTriggerEnter", ufo.transform.Find("UfoTeleport").GetComponent<BoxCollider>());
        Host.Step();
        Assert.False(player.GetComponent<Rigidbody>().useGravity);
        Assert.True(player.GetComponent<Rigidbody>().velocity.y > 5);
    }

    /// <summary>
    /// Each obstacle is a Spike child tagged Obstacle, so the shield test varies only the parent's
    /// name (Spikes or Floor).
    /// </summary>
    static Collider Obstacle(GameObject parent)
    {
        var obstacle = RunnerLevel.Child(parent, "Spike");
        obstacle.tag = "Obstacle";
        return obstacle.AddComponent<BoxCollider>();
    }
}
