/*
 * Drives the linking-ball game through Host: a spike spawner, a ball prefab with its drag line and
 * collider child, and balls instantiated from that prefab. Each test presses at screen centre
 * (540, 960 on the 1080 by 1920 screen) and sends OnMouseDown to the ball by hand. It then steps
 * frames and checks the drag line, the linked ball, the score and the spikes.
 */
using UnityEngine;
using Xunit;

public class BallGameTests : EngineTest
{
    [Fact]
    public void DraggingFromOneBallToAnotherLinksThemAndSpawnsTheNext()
    {
        var spike = Game();
        var ball = Ball();
        var other = Ball();
        // One step launches the ball diagonally: speed 2 with equal |x| and |y|, and an x near
        // ±1.5 (to one decimal) from its spawn at x = 0.
        Host.Step();
        var velocity = ball.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(2f, velocity.magnitude, 3);
        Assert.Equal(System.Math.Abs(velocity.x), System.Math.Abs(velocity.y), 3);
        Assert.Equal(1.5f, System.Math.Abs(ball.transform.position.x), 1);
        // Places the second ball one unit up and to the right of the first, so the link has a
        // known direction.
        other.transform.position = ball.transform.position + new Vector3(1, 1, 0);

        Host.MouseDown(540, 960);
        ball.SendMessage("OnMouseDown");
        Host.Step();
        var line = ball.transform.Find("Line Renderer").gameObject;
        Assert.True(line.activeSelf);
        // Moves the pointer 108 pixels right of the press; the drag tip must follow to x = 0.5625
        // in the world.
        Host.MouseMove(648, 960);
        Host.Step();
        var tip = line.transform.Find("EndPoint").gameObject;
        Assert.Equal(0.5625f, tip.transform.position.x, 3);

        // The tip touching the other ball renames it BallOther and raises the score to 1 at once,
        // before any frame runs.
        tip.SendMessage("OnTriggerEnter2D", other.GetComponent<CircleCollider2D>());
        Assert.Equal("BallOther", other.name);
        Assert.Equal(1, Pref("Score"));
        Host.Step();
        // After linking, a second spike exists and the first has moved below its start at y = -4.
        // The ball drifts slowly toward the other ball (positive dot product with the offset), and
        // the line's second point sits on the other ball.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Spike").Length);
        Assert.True(spike.transform.position.y < -4);
        var pull = ball.GetComponent<Rigidbody2D>().velocity;
        Vector2 toOther = other.transform.position - ball.transform.position;
        Assert.True(pull.magnitude < 0.01f && pull.x * toOther.x + pull.y * toOther.y > 0);
        Assert.Equal(other.transform.position.x, line.GetComponent<LineRenderer>().GetPosition(1).x, 3);
        // After 1.1 seconds the first spike has been destroyed, leaving a single one.
        Host.Run(1.1f);
        Assert.False(spike);
        Assert.Single(GameObject.FindGameObjectsWithTag("Spike"));

        // Touching the two balls' BallCollider children merges them: within 0.2 s the other ball
        // is gone, an outline clone appears, two Ball-tagged objects remain and the drag line is
        // hidden.
        other.transform.Find("BallCollider").SendMessage("OnTriggerEnter2D", ball.transform.Find("BallCollider").GetComponent<CircleCollider2D>());
        Host.Run(0.2f);
        Assert.False(other);
        Assert.True(Shown("Ball Outline(Clone)"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Ball").Length);
        Assert.False(line.activeSelf);
    }

    [Fact]
    public void TheDragLineShowsOnlyWhileAPressOnTheBallIsHeld()
    {
        Game();
        var ball = Ball();
        Host.Step();
        var line = ball.transform.Find("Line Renderer").gameObject;
        // A press away from the ball, with no OnMouseDown sent, must leave the line hidden.
        Host.MouseDown(100, 100);
        Host.Step();
        Assert.False(line.activeSelf);
        Host.MouseUp(100, 100);
        Host.MouseDown(540, 960);
        ball.SendMessage("OnMouseDown");
        Host.Step();
        Assert.True(line.activeSelf);
        // Releasing the press hides the line again on the next frame.
        Host.MouseUp(540, 960);
        Host.Step();
        Assert.False(line.activeSelf);
    }

    /// <summary>The camera, the prefabs, the spike spawner and one spike.</summary>
    static GameObject Game()
    {
        MainCamera();
        var ball = RunnerLevel.Prefab("Ball Player");
        ball.tag = "Ball";
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<CircleCollider2D>().enabled = false;
        ball.AddComponent<BallMovement>();
        // The child names match the ones the tests later look up with transform.Find.
        var line = RunnerLevel.Child(ball, "Line Renderer");
        line.AddComponent<LineRenderer>();
        line.AddComponent<LineDots>();
        // The line starts inactive, and a press on the ball turns it on.
        line.SetActive(false);
        var tip = RunnerLevel.Child(line, "EndPoint");
        tip.AddComponent<SpriteRenderer>();
        tip.AddComponent<EndMousePosition>();
        RunnerLevel.Child(line, "1");
        RunnerLevel.Child(line, "2").AddComponent<DragLineRender>();
        var collider = RunnerLevel.Child(ball, "BallCollider");
        collider.tag = "BallCollider";
        collider.AddComponent<CircleCollider2D>().enabled = false;
        collider.AddComponent<CollideCircles>();
        RunnerLevel.Prefab("Ball Outline");
        var spike = RunnerLevel.Prefab("Spike");
        spike.tag = "Spike";
        spike.AddComponent<SpikeMove>();
        spike.AddComponent<DestroyObjectSec>().enabled = false;
        new GameObject("SpawnSpikes").AddComponent<SpawnSpikes>();
        // Only this instance of the spike is returned, at y = -4, so the first test can follow it.
        return Object.Instantiate(spike, new Vector3(0, -4, 0), Quaternion.identity);
    }

    /// <summary>
    /// Each call instantiates the registered Ball Player prefab at (0, 1, 0).
    /// </summary>
    static GameObject Ball() => Object.Instantiate(Resources.Load("Ball Player") as GameObject, new Vector3(0, 1, 0), Quaternion.identity);
}
