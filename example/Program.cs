// Stands in for the editor: builds the scene, then runs a 0.1 s frame for each input line of held keys.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Only the camera, the spawners and the player go into the engine. The bullets and the enemy
    /// stay as templates, with no Awake and no frames, until something clones them. The player is
    /// returned so callers can drive it.
    /// </summary>
    public static GameObject BuildScene()
    {
        // Clearing first means each call starts from an empty scene, as every test instance does.
        Engine.Clear();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // The camera sits at the origin, and the stub's aspect is 1, so its world bound runs from
        // -50 to 50 on both axes.
        camera.AddComponent<Camera>().orthographicSize = 50;
        camera.AddComponent<CameraSupport>();
        foreach (var id in new[] { 1, 2 })
        {
            var bullet = Box("Bullet_" + id, 1);
            // Bullet_1 gets speed 20 and Bullet_2 speed 40. They are registered under Prefabs/ so
            // that Resources.Load can find them by name.
            bullet.AddComponent<BulletBehaviour>().Speed = 20 * id;
            Resources.assets["Prefabs/" + bullet.name] = bullet;
        }
        var enemy = Box("Enemy", 4);
        enemy.tag = "Enemy";
        var spawner = new GameObject("Spawner") { transform = { position = new(0, 20, 0) } };
        spawner.AddComponent<SpawnObjects>().objects = new[] { enemy };
        var probSpawner = new GameObject("ProbSpawner") { transform = { position = new(0, 30, 0) } };
        var prob = probSpawner.AddComponent<ProbSpawnObjects>();
        prob.objects = new[] { enemy };
        prob.prob = 0.5f;
        var player = Box("Player", 4);
        player.AddComponent<Renderer>();
        player.AddComponent<GreenArrowBehavior>();
        // The player is its own fire position.
        player.AddComponent<PlayerController>().FirePosition = player;
        player.AddComponent<BulletLoad>();
        // Engine.Add sends Awake to each object at once, in this order. Start waits for the first
        // Step.
        foreach (var g in new[] { camera, spawner, probSpawner, player }) Engine.Add(g);
        return player;
    }

    static GameObject Box(string name, float size)
    {
        // The stub colliders take their size from localScale, so the size given here is the box's
        // hit area.
        var box = new GameObject(name) { transform = { localScale = new(size, size, 1) } };
        box.AddComponent<Collider2D>();
        return box;
    }

    static void Main()
    {
        BuildScene();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Keys are separated by single spaces, so "a space" holds both a and space. An empty
            // line holds only an empty name, which matches no key.
            Input.keys = new(line.Split(' '));
            Engine.Step(0.1f);
            // Each object's name, its position to one decimal, and its z angle rounded to a whole
            // number, with objects separated by two spaces.
            Console.WriteLine(string.Join("  ", Engine.objects.Select(o => $"{o.name} {o.transform.position} {o.transform.eulerAngles.z:F0}")));
        }
    }
}
