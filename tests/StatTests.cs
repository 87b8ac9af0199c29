/*
 * Checks the stat system: clamped float stats and their change listener, lookup by id, shuffling,
 * and components that react to stats by incrementing, linking, ending a level or firing a bang
 * that teleports an object. Tests fill the stats array of a fresh StatCollection and add
 * components to its GameObject. Stat changes take effect on assignment, while timed behaviour
 * needs Engine.Step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StatTests
{
    /// <summary>
    /// Rebuilt by the constructor for each test; the end-level test replaces it after each of its
    /// resets.
    /// </summary>
    StatCollection stats;

    public StatTests()
    {
        Engine.Reset();
        stats = new GameObject().AddComponent<StatCollection>();
    }

    [Fact]
    public void ClampedFloatStatClampsAndTellsOnlyOfAChange()
    {
        var stat = new ClampedFloatStat { id = "hp", min = 0, max = 10, value = 5 };
        var heard = new List<float>();
        stat.listener += (newVal, oldVal, changed) => heard.Add(newVal);
        stat.value = 12;
        stat.value = 15;
        stat.value = -3;
        // From 5, 12 clamps to 10 and is heard; 15 clamps to 10 again, no change, so is not heard;
        // -3 clamps to 0 and is heard.
        Assert.Equal(new[] { 10f, 0f }, heard);
    }

    [Fact]
    public void StatCollectionFindsAStatById()
    {
        var mana = new ClampedFloatStat { id = "mana" };
        stats.stats = new[] { new ClampedFloatStat { id = "hp" }, mana };
        Assert.Same(mana, stats.getStatObject("mana"));
        // A missing id gives null.
        Assert.Null(stats.getStatObject("gold"));
    }

    [Fact]
    public void ShuffleKeepsEveryItem()
    {
        var items = Enumerable.Range(0, 20).ToList();
        ChanceUtils.Shuffle(items);
        Assert.Equal(Enumerable.Range(0, 20), items.OrderBy(item => item));
    }

    [Fact]
    public void TimedStatIncrementerRaisesItsStatWithinTheClamp()
    {
        var score = new ClampedFloatStat { id = "score", min = 0, max = 10, value = 0 };
        stats.stats = new[] { score };
        var incrementer = stats.gameObject.AddComponent<TimedStatIncrementer>();
        incrementer.stats = stats;
        incrementer.statToIncrement = "score";
        incrementer.rate = 6;
        Engine.Step(1);
        Assert.Equal(6, score.value);
        Engine.Step(1);
        // One second at rate 6 gives 6; the next would give 12 but clamps to the max of 10.
        Assert.Equal(10, score.value);
    }

    [Fact]
    public void StatLinkForwardsChangesScaledByTheRatios()
    {
        var focused = new ClampedFloatStat { id = "a", min = 0, max = 10, value = 10 };
        var linked = new ClampedFloatStat { id = "b", min = 0, max = 10, value = 8 };
        stats.stats = new[] { focused, linked };
        var link = stats.gameObject.AddComponent<StatLink>();
        link.stats = stats;
        link.focusedStatId = "a";
        link.linkedStatId = "b";
        link.decRatio = 2;
        link.incRatio = 0.5f;
        Engine.Step(0.1f);
        focused.value = 7;
        // A drop of 3 on a, times decRatio 2, lowers b by 6, from 8 to 2.
        Assert.Equal(2, linked.value);
        focused.value = 9;
        // A rise of 2 on a, times incRatio 0.5, raises b by 1, to 3.
        Assert.Equal(3, linked.value);
        var back = stats.gameObject.AddComponent<StatLink>();
        back.stats = stats;
        back.focusedStatId = "b";
        back.linkedStatId = "a";
        back.decRatio = 0.5f;
        // The mins are lowered so clamping cannot end the chain between the two links, which now
        // feed each other.
        focused.min = linked.min = -1e6f;
        Engine.Step(0.1f);
        focused.value = 5;
        // a falling 4 lowers b by 8, which lowers a by 4 through the back link, and so on toward
        // -1e6 if nothing stopped it; staying above -1e4 shows the chain stops.
        Assert.True(focused.value > -1e4f);
    }

    [Fact]
    public void StatEndLevelWinsOrLosesTheLevelOrTheGame()
    {
        // Resets, loads scene 2, drives hp to 0 under the given flags, and returns the active
        // scene index afterwards.
        int end(bool isLoss, bool endGame)
        {
            Engine.Reset();
            SceneManager.LoadScene(2);
            new GameObject().AddComponent<GameManager>();
            stats = new GameObject().AddComponent<StatCollection>();
            var health = new ClampedFloatStat { id = "hp", min = 0, max = 10, value = 5 };
            stats.stats = new[] { health };
            var ending = stats.gameObject.AddComponent<StatEndLevel>();
            ending.stats = stats;
            ending.focusedStatId = "hp";
            ending.isLoss = isLoss;
            ending.endGame = endGame;
            Engine.Step(0.1f);
            health.value = 1;
            // Falling to 1 is not the end, so the scene is still 2.
            Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
            health.value = 0;
            return SceneManager.GetActiveScene().buildIndex;
        }
        // A win moves to the next scene, 3; a loss reloads 2; with endGame either result goes to
        // scene 0.
        Assert.Equal(3, end(false, false));
        Assert.Equal(2, end(true, false));
        Assert.Equal(0, end(false, true));
        Assert.Equal(0, end(true, true));
    }

    [Fact]
    public void StatThresholdBangTeleportsOnceAfterTheCooldown()
    {
        var fuel = new ClampedFloatStat { id = "fuel", min = 0, max = 10, value = 5 };
        stats.stats = new[] { fuel };
        var bang = stats.gameObject.AddComponent<StatThresholdBang>();
        bang.stats = stats;
        bang.focusedStatId = "fuel";
        bang.threshold = 1;
        bang.cooldown = 1;
        var ship = new GameObject();
        var body = ship.AddComponent<Rigidbody>();
        body.useGravity = false;
        var home = new GameObject();
        home.transform.position = new Vector3(0, 10, 0);
        home.transform.rotation = Quaternion.Euler(0, 0, 90);
        var teleport = new GameObject().AddComponent<TeleportOnBang>();
        teleport.banger = bang;
        teleport.objectToTeleport = ship;
        teleport.targetTransform = home.transform;
        teleport.applyRotation = true;
        teleport.resetRigidbodyVelocity = true;
        Engine.Step(0.1f);
        fuel.value = 0;
        body.velocity = new Vector3(1, 0, 0);
        Engine.Step(0.1f);
        Assert.True(ship.transform.position == home.transform.position && ship.transform.rotation == home.transform.rotation);
        // The ship took the home pose and its velocity was zeroed.
        Assert.True(body.velocity == Vector3.zero);

        ship.transform.position = Vector3.zero;
        fuel.value = 5;
        // Fuel crosses the threshold again inside the 1-second cooldown after the first bang.
        fuel.value = 0;
        Engine.Step(0.5f);
        Assert.True(ship.transform.position == Vector3.zero);
        Engine.Step(0.5f);
        // Half a second in, the cooldown holds the bang back; after the full second it fires and
        // the ship is teleported.
        Assert.True(ship.transform.position == home.transform.position);

        ship.transform.position = Vector3.zero;
        // 0.5 stays below the threshold while two seconds pass, ending the cooldown.
        fuel.value = 0.5f;
        Engine.Step(2);
        fuel.value = 5;
        fuel.value = 0;
        fuel.value = 5;
        Engine.Step(2);
        // A dip to 0 that is undone before any frame runs does not teleport the ship.
        Assert.True(ship.transform.position == Vector3.zero);
    }
}
