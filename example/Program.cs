// The start: does the host's part for one scene built from the project's components, as a
// designer would set it up, and plays it until the level ends.
using UnityEngine;
using UnityEngine.SceneManagement;

class Program
{
    static void Main()
    {
        new GameObject("GameManager").AddComponent<GameManager>();

        var player = new GameObject("Player");
        var stats = player.AddComponent<StatCollection>();
        var score = new ClampedFloatStat { id = "score", min = 0, max = 3 };
        stats.stats = new[] { score };
        var incrementer = player.AddComponent<TimedStatIncrementer>();
        incrementer.stats = stats;
        incrementer.statToIncrement = "score";
        var end = player.AddComponent<StatEndLevel>();
        end.stats = stats;
        end.focusedStatId = "score";
        end.threshold = 3;
        end.positiveBounds = false;
        end.isLoss = false;
        end.message = "Level won";

        var bullet = new GameObject("Bullet");
        bullet.AddComponent<Rigidbody2D>();
        Engine.Prefab(bullet);

        var gunObject = new GameObject("Gun");
        gunObject.AddComponent<IntervalBoolSignal>();
        var gun = gunObject.AddComponent<Gun>();
        gun.bulletPrefab = bullet;
        gun.shotForce = 100;
        // One long salvo, so shotCount counts every shot.
        gun.shotsPerSalvo = 1000;

        for (int frame = 0; frame < 1000 && SceneManager.GetActiveScene().buildIndex == 0; frame++)
        {
            Engine.Step(1 / 30f);
        }

        System.Console.WriteLine("score: " + score.value);
        System.Console.WriteLine("shots fired: " + gun.shotCount);
        System.Console.WriteLine("active scene: " + SceneManager.GetActiveScene().buildIndex);
    }
}
