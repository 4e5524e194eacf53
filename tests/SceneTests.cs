/*
 * Steps the registered scenes through the Engine frame loop in 0.02 s frames, clicking choices by
 * their button text, then checks where characters end up, which scene comes next and what the
 * panel shows. Load swaps a scene in with one frame and returns its script. Run then steps frames
 * until a condition holds. The tests hold the script objects themselves, so their fields stay
 * readable after the scene changes. Each test first loads its own scene, and that load clears the
 * objects, scripts and coroutines left by the test before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

using Object = UnityEngine.Object;

/// <summary>The story, through the start's scenes, loaded as the scripts load them.</summary>
public class SceneTests
{
    /// <summary>
    /// Runs once for the class, before any test loads a scene.
    /// </summary>
    static SceneTests()
    {
        Scenes.Register();
    }

    static T Load<T>(string scene) where T : Object
    {
        // The request takes effect only in the next frame, which builds the scene and calls each
        // new script's Start; Single throws unless exactly one component of type T is in the
        // scene.
        Application.LoadLevel(scene);
        Engine.Frame(0.02f);
        return Object.FindObjectsOfType<T>().Single();
    }

    /// <summary>
    /// Runs 0.02 s frames until done holds, clicking the next choice by its text whenever choices
    /// are up and nothing waits; gives up after ten minutes of game time.
    /// </summary>
    static void Run(Func<bool> done, params string[] choices)
    {
        // Index into choices, which are clicked in the order given, one per click.
        var next = 0;
        for (var frame = 0; !done(); frame++)
        {
            // 30000 frames of 0.02 s come to 600 s of game time.
            Assert.True(frame < 30000, "done never held");
            var buttons = Object.FindObjectsOfType<Button>();
            // Clicks wait until no coroutine is pending and at least two buttons are up; a single
            // button is a line of text, not a choice.
            if (!Engine.Waiting && buttons.Length > 1)
            {
                Choice(choices[next]).onClick.Invoke();
                next++;
            }
            Engine.Frame(0.02f);
        }
    }

    static Button Choice(string text)
    {
        // Null when no button carries that text; SingleOrDefault throws if two do.
        return Object.FindObjectsOfType<Button>().SingleOrDefault(b => b.gameObject.GetComponentInChildren<Text>().text == text);
    }

    /// <summary>A picked choice goes with the others in the frame of the click, so none can start a second branch.</summary>
    [Theory]
    [InlineData("River", "Let’s get water together", "Fill the buckets")]
    [InlineData("ForestEncounterSolo", "Hide")]
    public void PickedChoicesGoAtOnce(string scene, params string[] choices)
    {
        var last = choices.Length - 1;
        Application.LoadLevel(scene);
        Engine.Frame(0.02f);
        // choices[..last] is every choice but the last, so Run clicks those and stops once the
        // last is up with nothing waiting; for the one-choice row "Hide" it clicks nothing.
        Run(() => !Engine.Waiting && Choice(choices[last]) != null, choices[..last]);

        // One frame after this click, no button may remain.
        Choice(choices[last]).onClick.Invoke();
        Engine.Frame(0.02f);
        Assert.Empty(Object.FindObjectsOfType<Button>());
    }

    [Theory]
    [InlineData("Alright", "River")]
    [InlineData("Nope", "Village")]
    public void ForestWalksBothToTheEndOfTheScene(string choice, string next)
    {
        var forest = Load<GameManager>("Forest");
        // The player starts at -2 and the friend at -3, so the gap is 1, and the friend should end
        // at 6 - 1 = 5 when the player reaches EndOfScene.
        var gap = forest.PlayerObject.position.x - forest.FriendObject.position.x;

        Run(() => Engine.Scene == next, choice);
        // == on Vector3 is the approximate comparison, within 1e-5.
        Assert.True(forest.PlayerObject.position == forest.EndOfScene.position);
        Assert.Equal(forest.EndOfScene.position.x - gap, forest.FriendObject.position.x, 3);
    }

    [Fact]
    public void RiverRefugeeReachesItsPlaceWhileTheBucketsFill()
    {
        var river = Load<RiverFlow>("River");

        // Stops when the refugee, placed at 8, reaches its place at 2; the scene must still be
        // River at that moment.
        Run(() => river.Refugee.transform.position == river.RefugeePostion.position,
            "Let’s get water together", "Fill the buckets");
        Assert.Equal("River", Engine.Scene);
    }

    [Theory]
    [InlineData("Village", "Let’s get water together", "Fill the buckets", "What happened?", "No")]
    [InlineData("Ending1", "I’ll go and get it", "Look around", "We can’t leave them", "Yes")]
    [InlineData("Ending1", "You go get the water you lazy bum", "Nope", "Every man for himself")]
    [InlineData("Ending1", "You go get the water you lazy bum", "Alright", "Fill the buckets", "Every man for himself")]
    public void RiverChoicesLeadOn(string next, params string[] choices)
    {
        Load<RiverFlow>("River");
        // Each row names the scene reached after its choices are clicked in order.
        Run(() => Engine.Scene == next, choices);
    }

    [Fact]
    public void VillageContinueSearchSpawnsTheSurvivorAndArmsThePlayer()
    {
        var village = Load<VillageFlow>("Village");
        var background = GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer>();
        var player = village.Player.GetComponent<SpriteRenderer>();
        var black = false;

        // |= keeps black true once the background has been black, since it is white again by the
        // end.
        Run(() => (black |= background.color.Equals(Color.black)) && player.sprite != null,
            "Rest in peace", "Look Around", "Continue search");
        Assert.Contains(Object.FindObjectsOfType<SpriteRenderer>(), r => r.gameObject.name == "Survivor");
        Assert.Equal(Color.white, background.color);
        Assert.Equal(("Background", 0), (background.sortingLayerName, background.sortingOrder));
        Assert.Equal("PR gun holder", player.sprite.name);
        // With no choices left, the scene must move on by itself.
        Run(() => Engine.Scene == "ForestEncounterSolo");
    }

    [Theory]
    [InlineData("ForestEncounterTeam", "Try to help him", "Look Around", "Chase friend")]
    [InlineData("Ending1", "Let’s go already", "Evacuate")]
    [InlineData("Ending2", "Rest in peace", "Part ways")]
    public void VillageChoicesLeadOn(string next, params string[] choices)
    {
        Load<VillageFlow>("Village");
        Run(() => Engine.Scene == next, choices);
    }

    [Theory]
    [InlineData("Hide", "Ending2", null)]
    [InlineData("Take down, aim for the legs", "Ending4", "STH")]
    [InlineData("Take down, aim for the head", "Ending5", "STH")]
    public void SoloEncounterEndsByTheChoice(string choice, string ending, string friendSprite)
    {
        var solo = Load<SoloEncounter>("ForestEncounterSolo");

        Run(() => Engine.Scene == ending, choice);
        // After "Hide" the friend has no sprite, so ?.name yields null.
        Assert.Equal(friendSprite, solo.Friend.GetComponent<SpriteRenderer>().sprite?.name);
    }

    [Theory]
    [InlineData("I will go back", "Ending3")]
    [InlineData("I will follow", "Ending6")]
    public void TeamEncounterPlayerWalksInThenEndsByTheChoice(string choice, string ending)
    {
        var team = Load<TeamEncounter>("ForestEncounterTeam");
        var walk = team.Player.GetComponent<MoveIntoTheScene>();

        Run(() => Engine.Scene == ending, choice);
        // The player is placed at -9 and walks at speed 2 to PlayerPostion at -2, 3.5 s away.
        Assert.True(team.Player.transform.position == walk.target.position);
    }

    [Fact]
    public void Ending6WalksAllFourRightThenLoadsEnding6_2()
    {
        var ending = Load<Ending6>("Ending6");
        var characters = new[] { ending.Player, ending.Friend, ending.Villain, ending.Helper };
        var right = ending.RightSideOfTheScene.position.x;
        // With the right side at 10, the gaps are 12, 13, 4 and 3 for Player, Friend, Villain and
        // Helper.
        var gaps = characters.Select(c => right - c.transform.position.x).ToArray();

        Run(() => Engine.Scene == "Ending6_2");
        for (var i = 0; i < characters.Length; i++)
        {
            // Each character ends no further right than the side, within 1% of its starting gap.
            Assert.InRange(right - characters[i].transform.position.x, 0, gaps[i] * 0.01);
        }
    }

    [Fact]
    public void EndingShowsEachLineForItsLengthAndKeepsTheLast()
    {
        var ending = Load<Ending1>("Ending1");
        var lines = new List<string>();
        var shownAt = new List<int>();
        var frame = 0;

        Run(() =>
        {
            var text = Object.FindObjectsOfType<Button>().Single().gameObject.GetComponentInChildren<Text>().text;
            if (lines.LastOrDefault() != text)
            {
                lines.Add(text);
                shownAt.Add(frame);
            }
            // done is called once before each frame, so frame counts frames and the run stops
            // after 300, or 6 s.
            return ++frame == 300;
        });
        Assert.Equal(new[] { "YOU ESCAPED. FOR THE MOMENT.", "WHAT DO YOU DO NOW?" }, lines);
        // The first line has 28 characters and DialogueSpeed is 20, so it stays 1.4 s, or 70
        // frames; the tolerance allows about one frame.
        Assert.Equal(lines[0].Length / ending.DialogueSpeed, (shownAt[1] - shownAt[0]) * 0.02, 0.021);
        Assert.Equal("Ending1", Engine.Scene);
    }
}
