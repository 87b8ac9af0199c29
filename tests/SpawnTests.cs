/*
 * Checks components that make copies of template objects: chance spawns, the SpawnInterface
 * helpers, spawn on enable, spawn markers, a pooled random spawner, a 2D sprayer and a gun. Each
 * template is passed to Engine.Prefab before use, copies are found by their "(Clone)" name or as
 * children of a container, and time advances through Engine.Step. Removed spawners are detected
 * through Unity's overloaded == null.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpawnTests
{
    public SpawnTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void ChanceSpawnReplacesItselfWithASpawnOnlyByChance()
    {
        var tree = new GameObject("Tree");
        Engine.Prefab(tree);
        var forest = new GameObject();
        var sure = new GameObject().AddComponent<ChanceSpawn>();
        var never = new GameObject().AddComponent<ChanceSpawn>();
        // Both spawners share the one template; only never has its chance cut to zero.
        sure.possibleSpawns = never.possibleSpawns = new[] { tree };
        never.chanceOfSpawning = 0;
        sure.transform.parent = forest.transform;
        sure.transform.position = new Vector3(2, 0, 0);
        Engine.Step(0.1f);
        // The forest holds exactly one child, the copy made by sure.
        Transform spawn = Assert.Single(forest.transform.children);
        // Only one "Tree(Clone)" exists anywhere, so never spawned nothing.
        Assert.Same(spawn.gameObject, Assert.Single(Engine.objects, gameObject => gameObject.name == "Tree(Clone)"));
        Assert.True(spawn.position == new Vector3(2, 0, 0));
        // Both ChanceSpawn components are gone, whether or not they spawned.
        Assert.True(sure == null && never == null);
    }

    [Fact]
    public void SpawnInterfaceSpawnsAndDestroys()
    {
        var original = new GameObject("Box");
        var stats = original.AddComponent<StatCollection>();
        stats.stats = new[] { new ClampedFloatStat { id = "hp", max = 100 } };
        stats.stats[0].value = 50;
        var incrementer = original.AddComponent<TimedStatIncrementer>();
        incrementer.stats = stats;
        incrementer.statToIncrement = "hp";
        Engine.Prefab(original);
        GameObject box = SpawnInterface.Spawn(original);
        // Two copies of one template, to show they do not share the stat.
        GameObject other = SpawnInterface.Spawn(original);
        Assert.True(box.activeInHierarchy);
        Assert.Equal("Box(Clone)", box.name);
        Engine.Step(1);
        // Each copy raises its own stat from the starting value; the prefab's stays.
        Assert.Equal(51, box.GetComponent<StatCollection>().stats[0].value);
        Assert.Equal(51, other.GetComponent<StatCollection>().stats[0].value);
        Assert.Equal(50, stats.stats[0].value);
        SpawnInterface.Destroy(box);
        // Once destroyed through SpawnInterface, the copy compares equal to null.
        Assert.True(box == null);
    }

    [Fact]
    public void SpawnOnEnableSpawnsAtEachEnableIntoItsContainer()
    {
        var spark = new GameObject();
        Engine.Prefab(spark);
        var container = new GameObject();
        var spawner = new GameObject().AddComponent<SpawnOnEnable>();
        spawner.prefabToSpawn = spark;
        spawner.container = container;
        spawner.transform.position = new Vector3(1, 2, 0);
        // This step makes the first copy; the disable and enable below make a second, with no step
        // between.
        Engine.Step(0.1f);
        spawner.gameObject.SetActive(false);
        spawner.gameObject.SetActive(true);
        Assert.Equal(2, container.transform.children.Count);
        // The newer copy sits at the spawner's position, not the container's.
        Assert.True(container.transform.children[1].position == new Vector3(1, 2, 0));
    }

    [Fact]
    public void SpawnRefSpawnsWithItsPoseUnderItsParentAndGoes()
    {
        var level = new GameObject();
        var marker = new GameObject().AddComponent<SpawnRef>();
        marker.prefab = new GameObject();
        Engine.Prefab(marker.prefab);
        marker.transform.parent = level.transform;
        marker.transform.position = new Vector3(3, 0, 0);
        marker.transform.rotation = Quaternion.Euler(0, 0, 90);
        marker.transform.localScale = new Vector3(2, 2, 2);
        Engine.Step(0.1f);
        Transform rock = Assert.Single(level.transform.children);
        // The copy takes the marker's world position and rotation and its local scale, under the
        // marker's parent.
        Assert.True(rock.position == new Vector3(3, 0, 0) && rock.rotation == Quaternion.Euler(0, 0, 90));
        Assert.True(rock.localScale == new Vector3(2, 2, 2));
        // The marker removes itself after spawning.
        Assert.True(marker == null);
    }

    [Fact]
    public void SimpleRandomSpawnerSpawnsInItsBoundsAndReusesItsPool()
    {
        var coin = new GameObject();
        Engine.Prefab(coin);
        var spawner = new GameObject().AddComponent<SimpleRandomSpawner>();
        spawner.prefabsToSpawn = new[] { coin };
        spawner.transform.position = new Vector3(10, 0, 0);
        // Equal bounds give a fixed 1-second delay, which two half-second steps reach.
        spawner.minSpawnDelay = spawner.maxSpawnDelay = 1;
        spawner.usePool = true;
        spawner.initPoolCount = 2;
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        // This is the container's own child list, so reading it after later steps sees copies
        // added since.
        List<Transform> coins = spawner.container.transform.children;
        Assert.Equal(2, coins.Count);
        foreach (Transform spawn in coins)
        {
            Assert.True(spawn.gameObject.activeSelf);
            // Spawns fall within 2.5 units of (10, 0) on x and y, a 5 by 5 area.
            Assert.InRange(spawn.position.x, 7.5f, 12.5f);
            Assert.InRange(spawn.position.y, -2.5f, 2.5f);
        }
        coins[0].gameObject.SetActive(false);
        Engine.Step(1);
        Engine.Step(1);
        // One deactivated coin and two more spawns give three coins, not four: the pooled coin is
        // active again and only one new coin was added.
        Assert.Equal(3, coins.Count);
        Assert.True(coins[0].gameObject.activeSelf);
    }

    [Fact]
    public void Sprayer2DSpraysWithinItsAngleIntoItsContainer()
    {
        var sprayer = new GameObject().AddComponent<Sprayer2D>();
        sprayer.sprayedObject = new GameObject();
        sprayer.sprayedObject.AddComponent<Rigidbody2D>();
        Engine.Prefab(sprayer.sprayedObject);
        // A fixed 0.5-second delay, after which a 1-second step yields three drops.
        sprayer.minSprayDelay = sprayer.maxSprayDelay = 0.5f;
        sprayer.transform.position = new Vector3(0, 5, 0);
        Engine.Step(1);
        List<Transform> drops = sprayer.container.transform.children;
        Assert.Equal(3, drops.Count);
        // A further short step lets each drop move away before its direction is checked.
        Engine.Step(0.1f);
        foreach (Transform drop in drops)
        {
            Vector3 moved = drop.position - sprayer.transform.position;
            // Each drop moved up and no further sideways than up, so within 45 degrees of
            // vertical; 1e-6 allows for rounding.
            Assert.True(moved.y > 0 && System.Math.Abs(moved.x) <= moved.y + 1e-6f);
        }
    }

    [Fact]
    public void GunFiresSalvosFromItsPoseWithTheLongerCooldown()
    {
        var gun = new GameObject().AddComponent<Gun>();
        gun.bulletPrefab = new GameObject("Bullet");
        Engine.Prefab(gun.bulletPrefab);
        gun.shotsPerSalvo = 2;
        gun.autoSalvo = true;
        gun.transform.position = new Vector3(1, 1, 0);
        gun.transform.rotation = Quaternion.Euler(0, 0, 30);
        void frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Engine.Step(0.125f);
            }
        }
        List<GameObject> copies(string name)
        {
            return Engine.objects.FindAll(gameObject => gameObject.name == name + "(Clone)");
        }
        gun.SetTrigger(true);
        frames(2);
        Transform first = Assert.Single(copies("Bullet")).transform;
        // The first bullet appears at the gun's position and rotation.
        Assert.True(first.position == gun.transform.position && first.rotation == gun.transform.rotation);
        gun.SetTrigger(false);
        frames(3);
        // Releasing the trigger still lets the salvo finish, giving two bullets, the shotsPerSalvo
        // count.
        Assert.Equal(2, copies("Bullet").Count);
        gun.SetTrigger(true);
        frames(4);
        // Pressing again inside the cooldown fires nothing for four 0.125-second frames; the fifth
        // frame fires.
        Assert.Equal(2, copies("Bullet").Count);
        frames(1);
        Assert.Equal(3, copies("Bullet").Count);
        gun.Reset();
        gun.SetTrigger(true);
        frames(2);
        // After Reset the gun fires again within two frames.
        Assert.Equal(4, copies("Bullet").Count);
    }
}
