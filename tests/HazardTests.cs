/*
 * Tests the runner's hazards and obstacles: BoostAI hazards that are pushed out once the player
 * comes near, EnemyMovement robots that hop, and cubes that meet the BackRemover. Hazard() and
 * Enemy() build bare objects that carry the Rigidbody each script needs. Hops counts hops frame by
 * frame. The fixed seed set in the EngineTest constructor keeps the random picks repeatable.
 */
using UnityEngine;
using Xunit;

public class HazardTests : EngineTest
{
    [Fact]
    public void AHazardIsPushedOnceThePlayerIsInRangeAndCostsTheSpareHeart()
    {
        // Character slot 3 gives a spare heart, so the first hit costs a life and the second ends
        // the run.
        var player = Runner(3);
        var hazard = Hazard(1.5f, up: true);
        Host.Run(0.1f);
        Assert.False(hazard.triggered);
        // Moving the player near the hazard at x = 1.5 triggers it and gives it an upward push.
        player.transform.position = new Vector3(0, 0.5f, 0);
        Host.Run(0.1f);
        Assert.True(hazard.triggered);
        Assert.True(hazard.GetComponent<Rigidbody>().velocity.y > 0);

        RunnerLevel.Prefab("ExplodeFx");
        // One Collision with the player costs a heart, both in Life and in the saved Life pref. It
        // also hides Heart 2 and destroys the hazard, without ending the run.
        hazard.SendMessage("OnCollisionEnter", new Collision(player.gameObject));
        Host.Run(0.1f);
        Assert.Equal(1, player.Life);
        Assert.Equal(1, Pref("Life"));
        Assert.False(Shown("Heart 2"));
        Assert.False(hazard);
        Assert.Equal(0, Pref("GameOver"));
        // A second hit, with no spare heart left, saves GameOver at once, before any frame runs.
        Hazard(5, up: true).SendMessage("OnCollisionEnter", new Collision(player.gameObject));
        Assert.Equal(1, Pref("GameOver"));
    }

    [Theory]
    [InlineData(4f, false)]
    [InlineData(3f, true)]
    public void ALeftHazardFiresByTheDistanceAheadNotThePlayersHeight(float ahead, bool fires)
    {
        // With the player 3 units up, a left hazard 3 units ahead fires and one 4 units ahead does
        // not.
        new GameObject("Player").transform.position = new Vector3(0, 3, 0);
        var hazard = Hazard(ahead, left: true);
        Host.Step();
        Assert.Equal(fires, hazard.triggered);
    }

    [Theory]
    [InlineData(true, false, false, -90f)]
    [InlineData(false, true, false, 0f)]
    [InlineData(false, false, true, 90f)]
    public void AHazardsDirectionComesFromItsFlags(bool up, bool left, bool down, float angle)
    {
        var hazard = Hazard(10, up, left, down);
        Host.Step();
        // Only the quaternions' z parts are compared: Euler z angles of -90, 0 and 90 give about
        // -0.7071, 0 and 0.7071. A down hazard also loses gravity and moves to y = 3.
        Assert.Equal(Quaternion.Euler(0, 0, angle).z, hazard.transform.rotation.z, 4);
        Assert.Equal(!down, hazard.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(down ? 3f : 0f, hazard.transform.position.y, 1);
    }

    [Fact]
    public void AHazardWithoutSetUpTakesOneDirectionAtRandom()
    {
        // With SetUp false, the flags that Hazard sets are not used, and exactly one direction is
        // picked.
        var hazard = Hazard(10);
        hazard.SetUp = false;
        Host.Step();
        Assert.Equal(1, (hazard.up ? 1 : 0) + (hazard.left ? 1 : 0) + (hazard.down ? 1 : 0));
    }

    [Fact]
    public void AnEnemyHopsEverySecondOrTwoAndDiesOnASpikeButNotABeam()
    {
        var enemy = Enemy();
        // Over 2.1 s of timed hopping, the enemy makes between one and three hops.
        Assert.InRange(Hops(enemy, 2.1f), 1, 3);
        var beam = new GameObject("Beam") { tag = "Spike" };
        // A Spike-tagged object named Beam leaves the enemy alive; one named Spike destroys both
        // the enemy and itself.
        Enemy().SendMessage("OnTriggerEnter", beam.AddComponent<BoxCollider>());
        var spike = new GameObject("Spike") { tag = "Spike" };
        enemy.SendMessage("OnTriggerEnter", spike.AddComponent<BoxCollider>());
        Host.Step();
        Assert.False(enemy);
        Assert.False(spike);
        Assert.True(beam);
    }

    [Theory]
    [InlineData(1f, 1)]
    [InlineData(2f, 2)]
    [InlineData(4f, 3)]
    public void AnEnemyHopsOverAnObstacleByItsHeight(float height, int hops)
    {
        var enemy = Enemy();
        Host.Step();
        // Cancels the enemy's timed hops, so only hops set off by the obstacle are counted.
        enemy.CancelInvoke();
        var block = new GameObject("Block") { tag = "Cubes" };
        // Heights of 1, 2 and 4 give 1, 2 and 3 hops within 1.2 s.
        block.transform.localScale = new Vector3(1, height, 1);
        enemy.SendMessage("OnTriggerEnter", block.AddComponent<BoxCollider>());
        Assert.Equal(hops, Hops(enemy, 1.2f));
    }

    [Theory]
    [InlineData(0, "HighScorePanel")]
    [InlineData(5, "Percentage")]
    public void ACircleReachingTheBackRemoverEndsTheRun(int level, string shown)
    {
        // Level 0 must show the HighScorePanel, and level 5 the Percentage object.
        PlayerPrefs.SetInt("LvlSelected", level);
        Runner();
        var circle = RunnerLevel.Cube("Circle3D", "Cubes");
        var remover = new GameObject("BackRemover").AddComponent<BoxCollider>();
        // A Circle3D cube reaching the BackRemover ends the run: GameOver is saved, the player is
        // removed, and both the remover and the circle are destroyed.
        circle.SendMessage("OnTriggerEnter", remover);
        Host.Step();
        Assert.Equal(1, Pref("GameOver"));
        Assert.True(Shown("Retry Panel"));
        Assert.True(Shown(shown));
        Assert.False(Shown("Player"));
        Assert.False(remover);
        Assert.False(circle);
    }

    [Fact]
    public void TheBackRemoverPassesTriggeredCubesAndEndedRuns()
    {
        Runner();
        var remover = new GameObject("BackRemover").AddComponent<BoxCollider>();
        var pyramid = RunnerLevel.Cube("Piramid3D(Clone)", "Cubes");
        var circle = RunnerLevel.Cube("Circle3D", "Cubes");
        // With a BackRemover present, one step marks the pyramid clone as triggered, retags it
        // Cubes2 and gives it the neonPurp material.
        Host.Step();
        Assert.True(pyramid.GetComponent<ObstacleCube>().Triggered);
        Assert.Equal("Cubes2", pyramid.tag);
        Assert.Same(Resources.Load("neonPurp"), pyramid.GetComponent<MeshRenderer>().material);
        PlayerPrefs.SetInt("GameOver", 1);
        // Neither an ended run nor an already triggered circle lets the circle end the run.
        circle.SendMessage("OnTriggerEnter", remover);
        circle.GetComponent<ObstacleCube>().Triggered = true;
        PlayerPrefs.SetInt("GameOver", 0);
        circle.SendMessage("OnTriggerEnter", remover);
        Host.Step();
        Assert.True(circle);
        Assert.False(Shown("Retry Panel"));
    }

    [Fact]
    public void ABackgroundTakesAStartColourAndSwapsTextureAsItScrolls()
    {
        var bg = new GameObject("BgObj");
        var material = bg.AddComponent<MeshRenderer>().material;
        var cubes = bg.AddComponent<BgCubes>();
        var colour = new Color(0.2f, 0.4f, 0.6f, 1);
        var texture = new Texture2D();
        cubes.startCol = new[] { colour };
        cubes.BgsObj = new Texture[] { texture };
        cubes.scroll = true;
        // After 5 s the material has the start colour and no texture; by 5.5 s it has the texture
        // and an x offset of 0.6875.
        Host.Run(5f);
        Assert.Equal(colour, material.color);
        Assert.Null(material.mainTexture);
        Host.Run(0.5f);
        Assert.Same(texture, material.mainTexture);
        Assert.Equal(0.6875f, material.mainTextureOffset.x, 3);
    }

    /// <summary>
    /// Builds a BoostAI at (x, 0, 0) with gravity off and SetUp on, so its flags decide its
    /// direction.
    /// </summary>
    static BoostAI Hazard(float x, bool up = false, bool left = false, bool down = false)
    {
        var hazard = new GameObject("Boost");
        hazard.transform.position = new Vector3(x, 0, 0);
        hazard.AddComponent<Rigidbody>().useGravity = false;
        var ai = hazard.AddComponent<BoostAI>();
        ai.SetUp = true;
        ai.up = up;
        ai.left = left;
        ai.down = down;
        return ai;
    }

    static EnemyMovement Enemy()
    {
        // The camera and the ExplodeFx prefab are made only once per test, so a second enemy
        // shares them.
        if (!Shown("Main Camera"))
        {
            MainCamera();
            RunnerLevel.Prefab("ExplodeFx");
        }
        var enemy = new GameObject("Roboto");
        enemy.AddComponent<Rigidbody>();
        return enemy.AddComponent<EnemyMovement>();
    }

    /// <summary>Counts the frames in which the enemy's full hop speed was renewed.</summary>
    static int Hops(EnemyMovement enemy, float seconds)
    {
        var body = enemy.GetComponent<Rigidbody>();
        int hops = 0;
        // Steps frame by frame for the given seconds, keeping the previous vertical speed in last.
        for (float last = body.velocity.y, t = 0; t < seconds; t += Host.FrameTime, last = body.velocity.y)
        {
            Host.Step();
            // A hop is a frame whose vertical speed rose by more than 1 and is above 50: going
            // from 2 to 60 counts, going from 55 to 56 does not.
            if (body.velocity.y > last + 1 && body.velocity.y > 50)
                hops++;
        }
        return hops;
    }
}
