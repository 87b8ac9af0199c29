/*
 * Drives behaviour scripts through the stub engine: each test builds objects from colliders,
 * bodies and the script under test, advances time with Engine.Step, and checks the script's
 * signals, spawned objects, poses or velocities. xUnit builds a new instance for each test, so the
 * constructor's Engine.Reset gives every test a fresh engine; tests that build several scenes
 * reset again themselves.
 */
using UnityEngine;
using Xunit;

public class PhysicsTests
{
    /// <summary>
    /// Ten units along x, out of contact with the boxes the tests place at the origin.
    /// </summary>
    static readonly Vector3 away = new Vector3(10, 0, 0);

    public PhysicsTests()
    {
        Engine.Reset();
    }

    /// <summary>
    /// A pair with a trigger on either side gets OnTrigger messages; only pairs of solid boxes get
    /// OnCollision, with a contact.
    /// </summary>
    static GameObject box(Vector3 position, bool isTrigger = false)
    {
        var solid = new GameObject();
        solid.AddComponent<BoxCollider>().isTrigger = isTrigger;
        solid.transform.position = position;
        return solid;
    }

    [Fact]
    public void CircleCastAllFindsEachObjectAlongTheSweepOnItsInterval()
    {
        var caster = new GameObject().AddComponent<CircleCastAll>();
        // Mask 1 keeps only layer 0, so the layer-3 object below is skipped, since 1 & (1 << 3) is
        // 0.
        caster.objectFilter = 1;
        caster.updateIntervalMin = caster.updateIntervalMax = 1;
        var near = new GameObject();
        near.AddComponent<BoxCollider2D>();
        near.AddComponent<BoxCollider2D>();
        near.transform.position = new Vector3(0, 1.5f, 0);
        var second = new GameObject();
        second.AddComponent<BoxCollider2D>();
        second.transform.position = new Vector3(0, 2.2f, 0);
        var beyond = new GameObject();
        beyond.AddComponent<BoxCollider2D>();
        beyond.transform.position = new Vector3(0, 5, 0);
        var filtered = new GameObject { layer = 3 };
        filtered.AddComponent<BoxCollider2D>();
        filtered.transform.position = new Vector3(0.5f, 1, 0);
        Engine.Step(0.1f);
        // Hits are sorted by distance, so near at y 1.5 comes before second at 2.2, and near's two
        // colliders still give one entry.
        Assert.Equal(new[] { near, second }, caster.getGameObjectListSignal());
        Assert.Same(near, caster.getGameObjectSignal());
        near.transform.position = second.transform.position = away;
        // Only 0.6 seconds have passed since the first cast, under the one-second interval, so the
        // old result holds; the next step passes it and the new cast finds nothing.
        Engine.Step(0.5f);
        Assert.True(caster.getBoolSignal());
        Engine.Step(0.5f);
        Assert.False(caster.getBoolSignal());
    }

    [Fact]
    public void CircleCastNearestFindsTheFirstObjectOrNull()
    {
        var caster = new GameObject().AddComponent<CircleCastNearest>();
        caster.objectFilter = -1;
        var far = new GameObject();
        far.AddComponent<BoxCollider2D>();
        far.transform.position = new Vector3(0, 2, 0);
        var near = new GameObject();
        near.AddComponent<BoxCollider2D>();
        near.transform.position = new Vector3(0, 1.2f, 0);
        Engine.Step(0.1f);
        // CircleCast takes the first of the sorted hits, so near wins although far was made first;
        // with nothing hit, its collider is null.
        Assert.Same(near, caster.getGameObjectSignal());
        near.transform.position = far.transform.position = away;
        Engine.Step(0.1f);
        Assert.Null(caster.getGameObjectSignal());
    }

    [Fact]
    public void FindAllInRectFindsEachObjectInItsBounds()
    {
        var finder = new GameObject().AddComponent<FindAllInRect>();
        finder.objectFilter = -1;
        finder.transform.position = new Vector3(10, 0, 0);
        var inside = new GameObject();
        inside.AddComponent<BoxCollider2D>();
        inside.AddComponent<BoxCollider2D>();
        // inside lies 0.8 from the finder at x 10 and has two colliders but one entry; atOrigin is
        // 10 away.
        inside.transform.position = new Vector3(10.8f, 0, 0);
        var atOrigin = new GameObject();
        atOrigin.AddComponent<BoxCollider2D>();
        Engine.Step(0.1f);
        Assert.Equal(new[] { inside }, finder.getGameObjectListSignal());
        // With the centre no longer taken relative to the finder, the rect is expected to cover
        // the origin instead.
        finder.boundsCenterIsRelative = false;
        Engine.Step(0.1f);
        Assert.Equal(new[] { atOrigin }, finder.getGameObjectListSignal());
    }

    [Fact]
    public void FindNearestTargetSearchesItsScaledRadius()
    {
        var finder = new GameObject().AddComponent<FindNearestTarget>();
        finder.objectFilter = -1;
        finder.transform.localScale = new Vector3(0.5f, 1, 1);
        finder.offset = new Vector3(0, 2, 0);
        var target = new GameObject();
        target.AddComponent<BoxCollider2D>();
        target.transform.position = new Vector3(0, 7.4f, 0);
        Engine.Step(0.1f);
        Assert.Same(target, finder.getGameObjectSignal());
        target.transform.position = new Vector3(0, 7.6f, 0);
        Engine.Step(0.1f);
        Assert.False(finder.getBoolSignal());
    }

    [Fact]
    public void OverlapBoolFollowsOverlapsThroughHoldAndDelays()
    {
        // One scene per mode: the pattern moves the visitor in (1) or out (0) at each 0.125-second
        // step, and the trace records the sensor's signal after each step.
        string run(OverlapBool.ActivationType type, bool companionInside = false)
        {
            Engine.Reset();
            var sensor = box(Vector3.zero, true).AddComponent<OverlapBool>();
            box(companionInside ? Vector3.zero : away);
            sensor.activationType = type;
            sensor.initialState = true;
            sensor.requiredHoldToStart = sensor.delayBeforeActivation = sensor.delayBeforeDeactivation = 0.25f;
            var visitor = box(away);
            string trace = "";
            foreach (char inside in "1111100011111000")
            {
                visitor.transform.position = inside == '1' ? Vector3.zero : away;
                Engine.Step(0.125f);
                trace += sensor.getBoolSignal() ? "1" : "0";
            }
            return trace;
        }
        // The visitor enters at step 1 and the signal reads 1 from step 5, the 0.25 hold plus the
        // 0.25 delay; it leaves at step 6 and the signal reads 0 from step 8, the 0.25
        // deactivation delay.
        Assert.Equal("0000111000001110", run(OverlapBool.ActivationType.SetStateWhileOverlappedThenUnset));
        // Assign stays on after the visitor goes; toggle turns off four steps after the second
        // entry at step 9.
        Assert.Equal("0000111111111111", run(OverlapBool.ActivationType.AssignStateOnOverlap));
        Assert.Equal("0000111111110000", run(OverlapBool.ActivationType.ToggleStateOnOverlap));
        Assert.Equal("0000111111111111", run(OverlapBool.ActivationType.SetStateWhileOverlappedThenUnset, true));
        // Physics.step drops a pair with an inactive side without Exit, yet the test expects the
        // signal false once the sensor is active again.
        Engine.Reset();
        var held = box(Vector3.zero, true).AddComponent<OverlapBool>();
        held.initialState = true;
        var leaver = box(Vector3.zero);
        Engine.Step(0.1f);
        held.gameObject.SetActive(false);
        leaver.transform.position = away;
        Engine.Step(0.1f);
        held.gameObject.SetActive(true);
        Engine.Step(0.1f);
        Assert.False(held.getBoolSignal());
    }

    [Fact]
    public void OverlapToInvertInputStateSetsTogglesAndRestoresTheFlag()
    {
        var zone = box(Vector3.zero, true).AddComponent<OverlapToInvertInputState>();
        zone.controlsToInvert = new[] { "Jump" };
        var player = box(away).AddComponent<FunnyControls>();
        var jump = new FunnyButton { name = "Jump" };
        player.buttons = new[] { jump };
        bool visit(bool inside)
        {
            player.transform.position = inside ? Vector3.zero : away;
            Engine.Step(0.1f);
            return jump.invertOnOff;
        }
        // The default mode sets the flag while the player is inside; toggle mode flips it on each
        // entry and keeps it on leaving.
        Assert.True(visit(true));
        Assert.False(visit(false));
        zone.activationType = OverlapToInvertInputState.ActivationType.ToggleStateOnOverlap;
        Assert.True(visit(true));
        Assert.True(visit(false));
        Assert.False(visit(true));
    }

    [Fact]
    public void OverlapToQuitQuitsOnTouch()
    {
        box(Vector3.zero, true).AddComponent<OverlapToQuit>();
        var player = box(away);
        Engine.Step(0.1f);
        Assert.False(Engine.quitRequested);
        player.transform.position = Vector3.zero;
        Engine.Step(0.1f);
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void OverlapTrackerListsWhatIsInsideOnce()
    {
        var tracker = box(Vector3.zero, true).AddComponent<OverlapTracker>();
        // The two colliders on leaving make two pairs with the tracker, yet one entry is expected.
        var leaving = box(Vector3.zero);
        leaving.AddComponent<BoxCollider>();
        var destroyed = box(Vector3.zero);
        var deactivated = box(Vector3.zero);
        Engine.Step(0.1f);
        Assert.Equal(new[] { leaving, destroyed, deactivated }, tracker.overlappingGameObjects);
        leaving.transform.position = away;
        // Only leaving gets Exit; the destroyed and deactivated pairs are dropped without it, yet
        // all three must leave the list.
        Object.Destroy(destroyed);
        deactivated.SetActive(false);
        Engine.Step(0.1f);
        Assert.Empty(tracker.overlappingGameObjects);
    }

    [Fact]
    public void PhysicsSpawnSpawnsWhereThingsLeaveOrCollide()
    {
        var spark = new GameObject("Spark");
        Engine.Prefab(spark);
        var spawner = box(Vector3.zero, true).AddComponent<PhysicsSpawn>();
        spawner.prefabToSpawn = spark;
        spawner.triggerEvent = TriggerEvent.Exit;
        var ball = box(new Vector3(0.5f, 0, 0));
        Engine.Step(0.1f);
        // Exit spawns a clone where the ball now is, at x 3; a solid Exit without contacts does
        // the same later.
        ball.transform.position = new Vector3(3, 0, 0);
        Engine.Step(0.1f);
        GameObject left = Assert.Single(Engine.objects, gameObject => gameObject.name == "Spark(Clone)");
        Assert.True(left.transform.position == new Vector3(3, 0, 0));
        spawner.triggerEvent = TriggerEvent.Enter;
        spawner.GetComponent<BoxCollider>().isTrigger = false;
        ball.transform.position = new Vector3(0.5f, 0, 0);
        Engine.Step(0.1f);
        GameObject hit = Engine.objects[Engine.objects.Count - 1];
        Assert.Equal("Spark(Clone)", hit.name);
        // With unit boxes, the spawner spans x -0.5 to 0.5 and the ball 0 to 1, so they overlap
        // 0.5 on x and 1 on y and z. The contact is therefore the overlap's centre (0.25, 0, 0),
        // and the normal, along the least overlap from ball toward spawner, is -x, which the
        // clone's up is expected to follow.
        Assert.True(hit.transform.position == new Vector3(0.25f, 0, 0) && hit.transform.up == new Vector3(-1, 0, 0));
        spawner.triggerEvent = TriggerEvent.Exit;
        ball.transform.position = new Vector3(3, 0, 0);
        Engine.Step(0.1f);
        Assert.True(Engine.objects[Engine.objects.Count - 1].transform.position == new Vector3(3, 0, 0));
    }

    [Fact]
    public void PlayerRigidbodyCarryToolGrabsPullsAndThrows()
    {
        // The camera sits inside the player's own body, which the ray does not meet.
        var tool = box(Vector3.zero).AddComponent<PlayerRigidbodyCarryTool>();
        tool.gameObject.AddComponent<Rigidbody>();
        tool.player_camera = new GameObject().transform;
        tool.phys_dragger = new GameObject().transform;
        var crate = box(new Vector3(0, 0, 3)).AddComponent<Rigidbody>();
        // The camera faces +z, where the crate sits 3 away; the grab is expected to turn its
        // gravity off and set its drag to 5.
        Engine.SetMouseButton(0, true);
        Engine.Step(0.1f);
        Assert.False(crate.useGravity);
        Assert.Equal(5, crate.drag);
        crate.velocity = Vector3.zero;
        // The dragger sits 2 toward -z from the crate; this step's drag divides velocity by 1 + 5
        // × 0.1 = 1.5, and (0, 0, -1) is expected after it.
        tool.phys_dragger.position = crate.position + new Vector3(0, 0, -2);
        Engine.Step(0.1f);
        Assert.True(crate.velocity == new Vector3(0, 0, -1));
        Engine.SetKey(KeyCode.E, true);
        Engine.Step(0.1f);
        Assert.True(crate.velocity.z > 3);
        Assert.True(crate.useGravity && crate.drag == 0 && crate.angularDrag == 0.05f);
    }

    [Fact]
    public void ReparenterGivesARideThenRestoresAndWaits()
    {
        var rider = box(Vector3.zero, true).AddComponent<Reparenter>();
        rider.limitRideTime = true;
        rider.timeToRide = 0.5f;
        rider.snapBack = true;
        rider.permitRidingAgain = true;
        rider.waitToRideAgain = 1;
        var platform = box(new Vector3(-0.625f, 0, 0)).AddComponent<Rigidbody>();
        platform.useGravity = false;
        platform.velocity = new Vector3(1, 0, 0);
        // Bodies move before contacts are checked: step one brings the platform to -0.5 and its
        // Enter parents the rider; step two carries the rider 0.125 with it.
        Engine.Step(0.125f);
        Engine.Step(0.125f);
        Assert.Same(platform.transform, rider.transform.parent);
        Assert.True(rider.transform.position == new Vector3(0.125f, 0, 0));
        // Four 0.125 steps reach the 0.5-second limit, so the rider is unparented and snapped back
        // to the origin.
        Engine.Step(0.125f);
        Engine.Step(0.125f);
        Assert.True(rider.transform.parent == null && rider.transform.position == Vector3.zero);
        // An Enter 0.25 seconds after the snap falls inside the one-second wait; after the
        // one-second step, the next Enter parents the rider again.
        platform.transform.position = away;
        Engine.Step(0.125f);
        platform.transform.position = Vector3.zero;
        Engine.Step(0.125f);
        Assert.True(rider.transform.parent == null);
        platform.transform.position = away;
        Engine.Step(1);
        platform.transform.position = Vector3.zero;
        Engine.Step(0.125f);
        Assert.Same(platform.transform, rider.transform.parent);
        rider.permitRidingAgain = false;
        rider.waitToRideAgain = 0;
        // With riding again turned off, a direct reparent still ends at the 0.5-second limit, and
        // no later Enter gives a ride.
        rider.reparent(new GameObject().transform);
        Engine.Step(0.5f);
        Assert.True(rider.transform.parent == null);
        platform.transform.position = away;
        Engine.Step(0.1f);
        platform.transform.position = Vector3.zero;
        Engine.Step(0.1f);
        Assert.True(rider.transform.parent == null);
    }

    [Fact]
    public void SinkerAndBuoyancyFloatLightBodiesAndSlowlySinkThem()
    {
        var water = box(Vector3.zero, true);
        water.layer = 4;
        water.GetComponent<BoxCollider>().size = new Vector3(100, 100, 100);
        Rigidbody floater(float density)
        {
            var body = box(Vector3.zero).AddComponent<Rigidbody>();
            body.gameObject.AddComponent<Buoyancy>().density = density;
            return body;
        }
        var cork = floater(500);
        var stone = floater(2000);
        var sinker = cork.gameObject.AddComponent<Sinker>();
        sinker.delay = 1;
        sinker.densityDeltaRate = 100;
        for (int frame = 0; frame < 16; frame++)
        {
            Engine.Step(0.125f);
        }
        Assert.True(cork.velocity.y > 0 && stone.velocity.y < 0);
        // Sixteen 0.125 steps make 2 seconds; after the 1-second delay the density rises 100 a
        // second for 1 second, so 500 + 100 = 600.
        Assert.Equal(600, sinker.buoyancy.density, 2);
        // x 200 is outside the water's 50-unit half-width; the 0.5 seconds back in are shorter
        // than the 1-second delay, and 600 is expected to hold.
        cork.transform.position = new Vector3(200, 0, 0);
        Engine.Step(0.1f);
        cork.transform.position = Vector3.zero;
        for (int frame = 0; frame < 5; frame++)
        {
            Engine.Step(0.1f);
        }
        Assert.Equal(600, sinker.buoyancy.density, 2);
    }

    [Fact]
    public void SkipAheadRigidbodySkipsByVelocityThenCoolsDown()
    {
        box(Vector3.zero, true).AddComponent<SkipAheadRigidbody>();
        var runner = box(new Vector3(-1.4f, 0, 0)).AddComponent<Rigidbody>();
        runner.useGravity = false;
        runner.velocity = new Vector3(4, 0, 0);
        // The step moves the runner 4 × 0.1 to x -1, where its box reaches the zone's; the skip
        // then adds 4, the size of its velocity, giving 3.
        Engine.Step(0.1f);
        Assert.True(runner.position == new Vector3(3, 0, 0));
        // Leaving from x 3 makes this a new Enter, but within the cooldown, so only the step's own
        // 0.4 moves the runner.
        runner.transform.position = new Vector3(-1.4f, 0, 0);
        Engine.Step(0.1f);
        Assert.True(runner.position == new Vector3(-1, 0, 0));
    }

    [Fact]
    public void TeleportMovesWhatEntersOrLeavesToTheTarget()
    {
        var target = new GameObject().transform;
        target.position = new Vector3(0, 10, 0);
        target.rotation = Quaternion.Euler(0, 90, 0);
        var portal = box(Vector3.zero, true).AddComponent<Teleport>();
        portal.target = target;
        var traveller = box(Vector3.zero).transform;
        Engine.Step(0.1f);
        Assert.True(traveller.position == target.position && traveller.rotation == target.rotation);
        portal.triggerEvent = TriggerEvent.Exit;
        portal.GetComponent<BoxCollider>().isTrigger = false;
        traveller.position = Vector3.zero;
        // This is a new Enter, since the first step sent the traveller to y 10; in Exit mode
        // nothing happens until the traveller leaves.
        Engine.Step(0.1f);
        Assert.True(traveller.position == Vector3.zero);
        traveller.position = away;
        Engine.Step(0.1f);
        Assert.True(traveller.position == target.position);
    }

    [Fact]
    public void GunBulletFliesAlongTheGunsUp()
    {
        var bullet = new GameObject("Bullet");
        bullet.AddComponent<Rigidbody2D>();
        Engine.Prefab(bullet);
        var gun = new GameObject().AddComponent<Gun>();
        gun.bulletPrefab = bullet;
        gun.shotForce = 10;
        // Euler(0, 0, 90) turns up from (0, 1, 0) to (-1, 0, 0), so the bullet heads toward -x.
        gun.transform.rotation = Quaternion.Euler(0, 0, 90);
        gun.SetTrigger(true);
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        Engine.Step(0.1f);
        GameObject shot = Engine.objects.Find(gameObject => gameObject.name == "Bullet(Clone)");
        // A force of 10 on mass 1 over a 0.1 step gives velocity -1 and 0.1 of travel, the
        // distance expected.
        Assert.True(shot.transform.position == new Vector3(-0.1f, 0, 0));
    }
}
