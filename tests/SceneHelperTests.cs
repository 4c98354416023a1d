/*
 * Checks small scene components one at a time: each test builds bare GameObjects, adds the
 * component, advances the test host and asserts on transforms, parents, active state, PlayerPrefs
 * or Rigidbody velocity. The surrounding objects are created before the component is added or
 * stepped. Unity's bool conversion on objects tells whether one has been destroyed.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneHelperTests : EngineTest
{
    [Fact]
    public void AutomaticRotareTurnsAtItsSpeed()
    {
        var spinner = new GameObject("Spinner").AddComponent<AutomaticRotare>();
        double start = Angle(spinner.transform.rotation);
        Host.Step();
        // One step should turn it by -150/60 = -2.5 degrees; adding 540, taking mod 360 and
        // subtracting 180 wraps the difference into -180..180, e.g. 357.5 gives 897.5, then 177.5,
        // then -2.5.
        Assert.Equal(-150.0 / 60, (Angle(spinner.transform.rotation) - start + 540) % 360 - 180, 2);
    }

    [Fact]
    public void BeamEndPosStartsAtTheRootsHeightAndEasesToNine()
    {
        var root = new GameObject("Player");
        root.transform.position = new Vector3(-1, 2, 0);
        var end = RunnerLevel.Child(root, "Beam End");
        end.transform.position = new Vector3(5, 5, 5);
        end.AddComponent<BeamEndPos>();
        // Adding the component at once overrides the (5,5,5) set above, placing the end at x 0 and
        // at the root's height of 2.
        Assert.Equal(new Vector3(0, 2, 0), end.transform.position);
        Host.Run(2f);
        Assert.InRange(end.transform.position.x, 8.9f, 9f);
        Assert.Equal(2f, end.transform.position.y, 3);
    }

    [Fact]
    public void ChildOfBoxPutsOutlinesAndOtherBoxesUnderTheirParents()
    {
        var stuff = new GameObject("GameObject");
        var hexagon = new GameObject("HexagonCube(Clone)");
        var outline = new GameObject("Box Outline(Clone)");
        outline.AddComponent<ChildOfBox>();
        var box = new GameObject("Box");
        box.AddComponent<ChildOfBox>();
        Host.Step();
        Assert.Same(stuff.transform, outline.transform.parent);
        Assert.Same(hexagon.transform, box.transform.parent);
    }

    [Fact]
    public void DestroyObjectSecRemovesOrHidesAfterItsTime()
    {
        var removed = new GameObject("Fx");
        removed.AddComponent<DestroyObjectSec>();
        var hidden = new GameObject("Panel");
        hidden.SetActive(false);
        // Disable is set while the object is inactive, so it is already true when the component
        // starts, and the panel is hidden instead of destroyed.
        hidden.AddComponent<DestroyObjectSec>().Disable = true;
        hidden.SetActive(true);
        Host.Run(0.9f);
        // Both are untouched at 0.9 s and removed or hidden by 1.1 s, so the delay falls between
        // the two.
        Assert.True(removed);
        Assert.True(hidden.activeSelf);
        Host.Run(0.2f);
        Assert.False(removed);
        Assert.True(hidden);
        Assert.False(hidden.activeSelf);
    }

    [Fact]
    public void DisableAtStartTurnsOffAfterEachActivation()
    {
        var banner = new GameObject("Banner");
        banner.AddComponent<DisableAtStart>();
        Host.Run(0.7f);
        Assert.False(banner.activeSelf);
        banner.SetActive(true);
        // After reactivation the object is still on at 0.5 s and off by 0.7 s, so the timer
        // restarts with each activation.
        Host.Run(0.5f);
        Assert.True(banner.activeSelf);
        Host.Run(0.2f);
        Assert.False(banner.activeSelf);
    }

    [Fact]
    public void DontDestroySetUpKeepsOnlyTheFirst()
    {
        PlayerPrefs.SetInt("Restart", 1);
        var first = new GameObject("Setup").AddComponent<DontDestroySetUP>();
        // The first instance resets Restart to 0 as soon as it is added; the second, added after
        // Restart is set back to 1, is destroyed after a step and leaves the value at 1.
        Assert.Equal(0, Pref("Restart"));
        PlayerPrefs.SetInt("Restart", 1);
        var second = new GameObject("Setup").AddComponent<DontDestroySetUP>();
        Host.Step();
        Assert.True(first);
        Assert.False(second);
        Assert.Equal(1, Pref("Restart"));
    }

    [Fact]
    public void EnableChildTimeShowsOneChildEachInterval()
    {
        var rows = new GameObject("Rows");
        RunnerLevel.Child(rows, "A").SetActive(false);
        RunnerLevel.Child(rows, "B").SetActive(false);
        rows.SetActive(false);
        // The interval is set while Rows is inactive, so it applies from the first activation.
        rows.AddComponent<EnableChildTime>().time = 1f;
        rows.SetActive(true);
        Host.Step();
        Assert.True(Shown("A"));
        Assert.False(Shown("B"));
        Host.Run(1.1f);
        Assert.True(Shown("B"));
    }

    [Fact]
    public void ForwardpushKeepsTheForwardSpeedAndLeavesTheFall()
    {
        var runner = new GameObject("Runner");
        var body = runner.AddComponent<Rigidbody>();
        runner.AddComponent<Forwardpush>();
        Host.Run(0.5f);
        Assert.Equal(9f, body.velocity.x);
        // The x speed is held at exactly 9, while gravity still pulls y below -4 within half a
        // second.
        Assert.True(body.velocity.y < -4);
    }

    [Fact]
    public void DetachParentMovesToTheSceneRootWhereItStands()
    {
        var spawner = new GameObject("Spawner");
        spawner.transform.position = new Vector3(2, 3, 0);
        var fx = RunnerLevel.Child(spawner, "Fx");
        fx.transform.position = new Vector3(5, 3, 0);
        fx.AddComponent<detachParent>();
        Host.Step();
        Assert.Null(fx.transform.parent);
        Assert.Equal(new Vector3(5, 3, 0), fx.transform.position);
    }

    /// <summary>
    /// Angle about z in degrees, 2*atan2(z, w), valid for rotations only about z.
    /// </summary>
    static double Angle(Quaternion rotation) => 2 * Math.Atan2(rotation.z, rotation.w) * 180 / Math.PI;
}
