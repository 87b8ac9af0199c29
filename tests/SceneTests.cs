/*
 * Runs xUnit checks on scene-level components: objects that outlive a scene load, a registry keyed
 * by uuid, signal-driven rotation, path following, random sprite looks, hit sorting, one-at-a-time
 * display, string sets and a timed toggle. Each test builds GameObjects, sets their public fields,
 * drives time with Engine.Step and scene changes with SceneManager.LoadScene, then checks the
 * state. Fields are set before the first step, so the configuration is in place by the first frame
 * the components run in. Destroyed objects are detected through Unity's overloaded == null.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so Engine.Reset runs once before
    /// every test here.
    /// </summary>
    public SceneTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void PersistAfterLevelUnloadSurvivesASceneLoad()
    {
        var kept = new GameObject().AddComponent<PersistAfterLevelUnload>();
        var other = new GameObject();
        // The step comes before the load so the new component has a frame to run in before the
        // scene changes.
        Engine.Step(0.1f);
        SceneManager.LoadScene(1);
        // Under Unity's overloaded ==, a destroyed object equals null, so this shows the component
        // outlived the load and the plain object did not.
        Assert.True(kept != null && other == null);
    }

    [Fact]
    public void ThereCanBeOnlyOneKeepsOneObjectPerUuid()
    {
        // theOnes is static, so it is cleared to keep entries left by other tests from counting as
        // duplicates.
        ThereCanBeOnlyOne.theOnes.Clear();
        // Builds one configured ThereCanBeOnlyOne and steps a frame, so it joins the uuid check
        // with its fields already set.
        ThereCanBeOnlyOne one(string uuid, bool destroyTheOldOne = false, bool surviveLevelUnload = true)
        {
            var made = new GameObject().AddComponent<ThereCanBeOnlyOne>();
            made.uuid = uuid;
            made.destroyTheOldOne = destroyTheOldOne;
            made.surviveLevelUnload = surviveLevelUnload;
            Engine.Step(0.1f);
            return made;
        }
        var first = one("music");
        var duplicate = one("music");
        // By default a newcomer with a taken uuid loses its own GameObject and the first one
        // stays.
        Assert.True(duplicate.gameObject == null && first != null);
        var replacement = one("music", destroyTheOldOne: true);
        // With destroyTheOldOne the newcomer wins instead, and the registered object's GameObject
        // goes.
        Assert.True(first.gameObject == null && replacement != null);
        var local = one("sound", surviveLevelUnload: false);
        SceneManager.LoadScene(1);
        // After the load the surviving "music" object remains and the non-surviving "sound" one is
        // gone; a new "sound" object is kept, so the gone one no longer holds its uuid.
        Assert.True(replacement != null && local == null && one("sound") != null);
    }

    [Fact]
    public void OverrideRotationSwapsRotationsUnderARotatedParent()
    {
        var parent = new GameObject();
        // The parent is turned 90 degrees about Y so local and world rotation differ, letting the
        // checks tell which one the override writes and which it restores.
        parent.transform.rotation = Quaternion.Euler(0, 90, 0);
        var target = new GameObject();
        target.transform.parent = parent.transform;
        var signal = new GameObject().AddComponent<SteadyBoolSignal>();
        signal.signalValue = false;
        var overrider = signal.gameObject.AddComponent<OverrideRotation>();
        overrider.target = target;
        overrider.overrideRotation = new Vector3(0, 0, 45);
        Engine.Step(0.1f);
        Assert.True(target.transform.rotation == Quaternion.identity);
        signal.signalValue = true;
        Engine.Step(0.1f);
        // While the signal is true the override is written as a local rotation under the rotated
        // parent.
        Assert.True(target.transform.localRotation == Quaternion.Euler(0, 0, 45));
        signal.signalValue = false;
        Engine.Step(0.1f);
        // Turning the signal off brings back the world rotation from before the override, the
        // identity.
        Assert.True(target.transform.rotation == Quaternion.identity);
    }

    [Fact]
    public void SimplePathFollowMovesWaitsAndPingPongs()
    {
        var follower = new GameObject().AddComponent<SimplePathFollow>();
        follower.loopStyle = SimplePathFollow.PathLoopStyle.PingPong;
        follower.path = new PathPoint[4];
        // Four points along x from 0 to 3; only the last is a stop, with a 0.25-second wait.
        for (int i = 0; i < 4; i++)
        {
            var point = new GameObject().AddComponent<PathPoint>();
            point.transform.position = new Vector3(i, 0, 0);
            point.rateModifier = 2;
            point.stopHere = i == 3;
            point.waitDuration = 0.25f;
            follower.path[i] = point;
        }
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Assert.True(follower.transform.position == new Vector3(1, 0, 0));
        // Starts with the indices already reached; the loop appends pathIndex only when it
        // changes, so each visit shows once.
        var visited = new List<int> { 0, 1, 2 };
        int framesAtTheEnd = 0;
        for (int frame = 0; frame < 8; frame++)
        {
            Engine.Step(0.1f);
            if (follower.pathIndex != visited[visited.Count - 1])
            {
                visited.Add(follower.pathIndex);
            }
            framesAtTheEnd += follower.pathIndex == 3 ? 1 : 0;
        }
        // PingPong turns around at the last point and walks back to 0, then forward again, instead
        // of jumping to the start.
        Assert.Equal(new[] { 0, 1, 2, 3, 2, 1, 0, 1 }, visited);
        // Index 3 holds for four of the eight 0.1-second frames while the follower stops and waits
        // at the end point.
        Assert.Equal(4, framesAtTheEnd);
        // A one-point path with a 1-second step leaves the follower on that point, at x=0.
        follower.path = new[] { follower.path[0] };
        follower.pathIndex = 0;
        Engine.Step(1);
        Assert.True(follower.transform.position == Vector3.zero);
    }

    [Fact]
    public void RandomSpriteTweaksFlipsAndTintsOrWarns()
    {
        var sprites = new List<SpriteRenderer>();
        // Twenty objects make it very unlikely that every random flip comes out the same, which
        // the two Contains checks need.
        for (int i = 0; i < 20; i++)
        {
            var sprite = new GameObject().AddComponent<SpriteRenderer>();
            var tweaks = sprite.gameObject.AddComponent<RandomSpriteTweaks>();
            tweaks.randomFlipX = true;
            tweaks.colorA = new Color(0, 0, 0, 1);
            tweaks.colorB = new Color(1, 0.5f, 0, 1);
            sprites.Add(sprite);
        }
        // An object with no SpriteRenderer, whose warning is read from the captured console
        // output.
        new GameObject("Bare").AddComponent<RandomSpriteTweaks>();
        var output = new StringWriter();
        System.Console.SetOut(output);
        Engine.Step(0.1f);
        Assert.Contains(sprites, sprite => sprite.flipX);
        Assert.Contains(sprites, sprite => !sprite.flipX);
        // Every color on the line from colorA (0,0,0) to colorB (1,0.5,0) has green equal to half
        // its red, as halfway gives (0.5,0.25,0), so this checks each tint lies between the two,
        // to five decimal places.
        Assert.All(sprites, sprite => Assert.Equal(sprite.color.r / 2, sprite.color.g, 5));
        Assert.Contains(sprites, sprite => sprite.color.r != sprites[0].color.r);
        Assert.Contains("no sprite renderer on this component! Bare", output.ToString());
    }

    [Fact]
    public void RaycastDepthSorterSortsNearestFirst()
    {
        var hits = new[] { new RaycastHit { distance = 3 }, new RaycastHit { distance = 1 }, new RaycastHit { distance = 2 } };
        System.Array.Sort(hits, new RaycastDepthSorter());
        Assert.Equal(new[] { 1f, 2f, 3f }, hits.Select(hit => hit.distance));
    }

    [Fact]
    public void ShowOneObjectAtATimeShowsInEachOrder()
    {
        GameObject[] objects = null;
        ShowOneObjectAtATime show = null;
        // Resets the engine, runs a fresh three-object show in the given mode for 25
        // quarter-second frames, and returns the index shown each time the show turns on.
        List<int> play(ShowOneObjectAtATime.CycleMode mode)
        {
            Engine.Reset();
            objects = new[] { new GameObject(), new GameObject(), new GameObject() };
            show = new GameObject().AddComponent<ShowOneObjectAtATime>();
            show.objects = objects;
            show.cycleMode = mode;
            show.shuffleOnStart = false;
            show.isOn = true;
            var shown = new List<int>();
            for (int frame = 0; frame < 25; frame++)
            {
                // Read before the step and false on frame 0, so the first shown object is recorded
                // even though isOn starts true.
                bool wasOn = show.isOn && frame > 0;
                Engine.Step(0.25f);
                Assert.True(objects.Count(gameObject => gameObject.activeSelf) <= 1);
                if (show.isOn && !wasOn)
                {
                    // Records the active index only on the frame isOn turns from off to on, once
                    // per showing.
                    shown.Add(System.Array.FindIndex(objects, gameObject => gameObject.activeSelf));
                }
            }
            return shown;
        }
        Assert.Equal(new[] { 0, 1, 2 }, play(ShowOneObjectAtATime.CycleMode.once));
        Assert.Equal(new[] { 0, 1, 2, 0, 1, 2, 0, 1, 2 }, play(ShowOneObjectAtATime.CycleMode.loop));
        // Pingpong repeats the end object when it turns, so 2 and 0 each appear twice in a row.
        Assert.Equal(new[] { 0, 1, 2, 2, 1, 0, 0, 1, 2 }, play(ShowOneObjectAtATime.CycleMode.pingpong));
        List<int> random = play(ShowOneObjectAtATime.CycleMode.randomNew);
        // Zipping the list with itself shifted by one pairs each index with the one before it, so
        // no object shows twice in a row.
        Assert.All(random.Skip(1).Zip(random), pair => Assert.NotEqual(pair.First, pair.Second));
        List<int> shuffled = play(ShowOneObjectAtATime.CycleMode.shuffle);
        Assert.All(shuffled.Skip(1).Zip(shuffled), pair => Assert.NotEqual(pair.First, pair.Second));
        // The second block of three holds each object once, as one full shuffle pass does.
        Assert.Equal(new[] { 0, 1, 2 }, shuffled.Skip(3).Take(3).OrderBy(index => index));
        // Uses the show left by the last play call; jumping activates only the given object.
        show.JumpToObject(objects[1]);
        Assert.Equal(new[] { false, true, false }, objects.Select(gameObject => gameObject.activeSelf));
    }

    [Fact]
    public void StringSetGivesStringsInOrderAtRandomAndShuffled()
    {
        var set = new GameObject().AddComponent<StringSet>();
        set.strings = new[] { "a", "b" };
        set.shuffleOnAwake = false;
        Engine.Step(0.1f);
        Assert.Equal("a", set.getNext());
        Assert.False(set.ranOut);
        Assert.Equal("b", set.getNext());
        Assert.True(set.ranOut);
        // After running out, getNext starts over from the first string.
        Assert.Equal("a", set.getNext());
        Assert.Contains(set.getRandomString(), set.strings);
        set.Shuffle();
        Assert.True(set.shuffledAtLeastOnce);
        Assert.Equal(new[] { "a", "b" }, set.strings.OrderBy(text => text));
    }

    [Fact]
    public void TimedToggleTurnsItsTargetOnAndOff()
    {
        var target = new GameObject();
        var toggle = new GameObject().AddComponent<TimedToggle>();
        toggle.target = target;
        toggle.timeOff = 2;
        toggle.resetOnDisable = true;
        var states = new List<bool>();
        for (int second = 0; second < 5; second++)
        {
            Engine.Step(1);
            states.Add(target.activeSelf);
        }
        // The target is on for two one-second steps, off for the next two since timeOff is 2, then
        // on again.
        Assert.Equal(new[] { true, true, false, false, true }, states);
        toggle.gameObject.SetActive(false);
        // With resetOnDisable, disabling the toggle turns its target off at once, without a step.
        Assert.False(target.activeSelf);
        toggle.gameObject.SetActive(true);
        Engine.Step(0.1f);
        Assert.True(target.activeSelf);
    }
}
