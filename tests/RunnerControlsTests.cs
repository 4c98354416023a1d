/*
 * Drives the runner's controls through the test host and checks what they cause: taps and swipes
 * go in through the Tap and Swipe calls, and the tests then assert on the player's Rigidbody
 * velocity, its boost flag, the power bar fill and which objects are shown. Each test builds a
 * fresh runner with Runner() and advances simulated time with Host.Step or Host.Run, so a check
 * that follows an input only holds after the frames that process it. The last test lays out its
 * own six touch zones, and Press and Release aim at them.
 */
using UnityEngine;
using WindowsInput;
using Xunit;

public class RunnerControlsTests : EngineTest
{
    [Fact]
    public void TapJumpsSwipesDropAndBoostAndTheButtonFlipsGravity()
    {
        var player = Runner();
        var body = player.GetComponent<Rigidbody>();
        Tap();
        Assert.True(body.velocity.y > 4);
        Swipe(0, -200);
        Assert.True(body.velocity.y < -4);
        Swipe(300, 0);
        Assert.True(player.boost);
        // The bar falls from full to 0.6, so one boost costs 0.4; the boost test below checks the
        // same cost starting from 0.5 (0.5 - 0.4 = 0.1).
        Assert.Equal(0.6f, Bar().fillAmount, 3);
        float x = player.transform.position.x;
        Host.Run(0.2f);
        Assert.True(player.transform.position.x > x + 0.5f);

        // The step lets a frame read the button, and the time scale is 0.6 right after it; five
        // seconds later it is back to 1.
        Host.PressButton("GravitySwitch");
        Host.Step();
        Assert.True(Shown("GravityUp"));
        Assert.Equal(0.6f, Time.timeScale);
        Host.Run(5f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(body.useGravity);
        Assert.True(body.velocity.y > 0);
        Assert.Equal(-1.1f, player.transform.position.x, 1);
        Host.PressButton("GravitySwitch");
        Host.Run(0.1f);
        Assert.True(Shown("GravityDown"));
        Assert.True(body.useGravity);

        // moveSingleTouch is static and reads the touch set on the host: a Moved phase counts and
        // a Began phase does not.
        Host.SetTouch(new Touch { phase = TouchPhase.Moved });
        Assert.True(PlayerMovement.moveSingleTouch());
        Host.SetTouch(new Touch { phase = TouchPhase.Began });
        Assert.False(PlayerMovement.moveSingleTouch());
    }

    [Fact]
    public void TwoJumpsUntilTheFloorAndNoneFromTheBottomSixth()
    {
        var player = Runner();
        var body = player.GetComponent<Rigidbody>();
        // A tap at height 300 must not jump, so the velocity still points down; the later taps at
        // the default spot do jump.
        Tap(300);
        Assert.True(body.velocity.y < 0);
        Tap();
        Assert.True(body.velocity.y > 4);
        Host.Run(0.3f);
        Tap();
        Assert.True(body.velocity.y > 4);
        Host.Run(0.3f);
        // The third tap in the air leaves the upward speed under 2, so only two jumps are allowed
        // until the simulated Floor collision restores them.
        Tap();
        Assert.True(body.velocity.y < 2);
        player.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Floor")));
        Tap();
        Assert.True(body.velocity.y > 4);
    }

    [Fact]
    public void NoDropOnTheGroundOrWithReversedGravity()
    {
        var player = Runner();
        var body = player.GetComponent<Rigidbody>();
        // With vertical speed at zero, neither the swipe nor StartDrop may push the body below -2.
        body.velocity = Vector3.zero;
        Swipe(0, -200);
        Assert.True(body.velocity.y > -2);
        body.velocity = Vector3.zero;
        player.StartDrop();
        Host.Run(0.05f);
        Assert.True(body.velocity.y > -2);

        player.gravity();
        // The body starts at -3, so a drop that acted would make it more negative; both checks
        // require it to stay above -3.
        body.velocity = new Vector3(0, -3, 0);
        Swipe(0, -200);
        Assert.True(body.velocity.y > -3);
        player.StartDrop();
        Host.Run(0.05f);
        Assert.True(body.velocity.y > -3);
    }

    [Fact]
    public void ABoostNeedsMoreThanFourTenthsOfThePowerBar()
    {
        var player = Runner();
        // At 0.4 neither the Boost button nor a swipe boosts, and the fill stays the same; at 0.5
        // a boost goes through and leaves 0.1.
        Bar().fillAmount = 0.4f;
        Host.PressButton("Boost");
        Host.Step();
        Swipe(300, 0);
        Assert.False(player.boost);
        Assert.Equal(0.4f, Bar().fillAmount);
        Bar().fillAmount = 0.5f;
        Host.PressButton("Boost");
        Host.Step();
        Assert.True(player.boost);
        Assert.Equal(0.1f, Bar().fillAmount, 3);
    }

    [Fact]
    public void AClonesBoostLeavesThePowerBarAsItWas()
    {
        var player = Runner();
        // Under a parent named EyeClone(Clone), two boosts succeed and the bar stays full.
        player.transform.parent = new GameObject("EyeClone(Clone)").transform;
        Swipe(300, 0);
        Assert.True(player.boost);
        Host.Run(1f);
        Host.PressButton("Boost");
        Host.Step();
        Assert.True(player.boost);
        Assert.Equal(1f, Bar().fillAmount);
    }

    [Fact]
    public void TheCameraEasesBackUprightOverSeveralSteps()
    {
        Runner();
        Host.Run(1f);
        var camera = Camera.main.transform;
        // A 90 degree roll has a quaternion z of about 0.707; one 0.05 s step brings it into 0.5
        // to 0.7, and three more seconds bring it to near zero.
        camera.rotation = Quaternion.Euler(0, 0, 90);
        Host.Step(0.05f);
        Assert.InRange(camera.rotation.z, 0.5f, 0.7f);
        Host.Run(3f);
        Assert.InRange(camera.rotation.z, -0.01f, 0.01f);
    }

    [Fact]
    public void TouchZonesFlipGravityDropBoostAndPause()
    {
        var player = Runner();
        var body = player.GetComponent<Rigidbody>();
        var controls = new GameObject("Controls");
        var touch = controls.AddComponent<TouchController>();
        for (int i = 0; i < 6; i++)
            touch.zones.Add(new TouchZone(i * 180, 0, 180, 300));
        controls.AddComponent<MobileControlInput>().ctrl = touch;

        Press(MobileControlInput.ZONE_GRAVITY);
        Release();
        Assert.True(Shown("GravityUp"));
        player.gravity();
        body.velocity = new Vector3(0, 3, 0);
        // The special zone acts on press, before release, turning the upward 3 into a fall faster
        // than -3.
        Press(MobileControlInput.ZONE_SPECIAL);
        Assert.True(body.velocity.y < -3);
        Release();
        body.velocity = new Vector3(0, 3, 0);
        Press(MobileControlInput.ZONE_DROP);
        Release();
        Assert.True(body.velocity.y < -3);
        Press(MobileControlInput.ZONE_BOOST);
        Assert.True(player.boost);
        Release();
        Press(MobileControlInput.ZONE_PAUSE);
        // Pressing the pause zone makes InputSimulator send exactly one Escape key.
        Assert.Equal(new[] { VirtualKeyCode.ESCAPE }, InputSimulator.KeysSent);
    }

    static void Press(int zone)
    {
        // Aims at the centre of the zone, e.g. zone 2 at x 450 and y 150, then runs 0.05 s so the
        // press is handled.
        Host.MouseDown(zone * 180 + 90, 150);
        Host.Run(0.05f);
    }

    static void Release()
    {
        // Releases at the current mouse x so the release lands in the zone that was pressed.
        Host.MouseUp(Input.mousePosition.x, 150);
        Host.Run(0.05f);
    }
}
