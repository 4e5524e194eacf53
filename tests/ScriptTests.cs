/*
 * Steps the Engine frame loop by hand with chosen frame times, and checks each moving script's
 * position against worked numbers. It also checks that dialogue options land as buttons under the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

using Object = UnityEngine.Object;

// The stand-in's running scene is one for the process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Move, MoveIntoTheScene and DialougeManager, each on its own in an empty scene.</summary>
public class ScriptTests
{
    static ScriptTests()
    {
        // Register supplies the Button prefab and other Resources, and Empty builds nothing.
        Scenes.Register();
        Engine.AddScene("Empty", () => { });
    }

    public ScriptTests()
    {
        // xUnit makes a new instance for each test, so each starts from a cleared scene; a zero
        // frame time loads it without advancing game time.
        Application.LoadLevel("Empty");
        Engine.Frame(0);
    }

    /// <summary>
    /// A bare object with no scripts, so it only moves when a test sets its position.
    /// </summary>
    static Transform Target(float x)
    {
        var target = new GameObject("Target").transform;
        target.position = new Vector3(x, 0, 0);
        return target;
    }

    [Fact]
    public void MoveToTargetWalksAtItsSpeedAndStopsExactlyOnTheTarget()
    {
        var mover = new GameObject("Mover").AddComponent<Move>();
        mover.speed = 2;
        var target = Target(1);
        mover.MoveToTarget(target);

        // Speed 2 over 0.1 s from the origin gives 0.2.
        Engine.Frame(0.1f);
        Assert.Equal(0.2f, mover.transform.position.x, 5);
        // A 1 s frame could cover 2 units, but the mover lands on 1 and goes no further.
        Engine.Frame(1);
        Assert.Equal(new Vector3(1, 0, 0), mover.transform.position);
        target.position = new Vector3(5, 0, 0);
        // Once arrived, it no longer follows the target.
        Engine.Frame(1);
        Assert.Equal(new Vector3(1, 0, 0), mover.transform.position);
    }

    [Fact]
    public void MoveToTargetAndStayClosesAShareOfTheGapEachFrame()
    {
        var mover = new GameObject("Mover").AddComponent<Move>();
        mover.speed = 2;
        mover.MoveToTargetAndStay(Target(10));

        // Each frame closes speed × deltaTime = 0.2 of the remaining gap: 10 × 0.2 = 2, then 2 + 8
        // × 0.2 = 3.6.
        Engine.Frame(0.1f);
        Assert.Equal(2f, mover.transform.position.x, 5);
        Engine.Frame(0.1f);
        Assert.Equal(3.6f, mover.transform.position.x, 5);
    }

    [Fact]
    public void MoveIntoTheSceneWalksToItsTargetAndStays()
    {
        var walker = new GameObject("Walker").AddComponent<MoveIntoTheScene>();
        walker.speed = 2;
        walker.target = Target(1);

        // 0.25 s at speed 2 gives 0.5.
        Engine.Frame(0.25f);
        Assert.Equal(0.5f, walker.transform.position.x, 5);
        Engine.Frame(1);
        Engine.Frame(1);
        Assert.Equal(new Vector3(1, 0, 0), walker.transform.position);
    }

    [Fact]
    public void AddDialougeOptionPutsAButtonUnderThePanel()
    {
        var panel = new GameObject("Panel") { tag = "Panel" };
        var manager = new GameObject("Manager").AddComponent<DialougeManager>();

        manager.AddDialougeOption("Hello");
        Assert.True(manager.Clicked);
        // The text is found through the panel's children, so the button was parented under the
        // panel.
        Assert.Equal("Hello", panel.GetComponentInChildren<Text>().text);

        manager.AddDialougeOption("Again");
        // The first button stays, and the newer one comes last in scene order.
        var buttons = Object.FindObjectsOfType<Button>();
        Assert.Equal(2, buttons.Length);
        Assert.Equal("Again", buttons[1].gameObject.GetComponentInChildren<Text>().text);
    }
}
