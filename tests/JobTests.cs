/*
 * Checks the gameplay scripts by driving the scene Program builds through whole 0.1 s frames.
 * xUnit makes a new JobTests for each test, and the field initializer rebuilds the scene, so each
 * test starts from a cleared engine. Frames captures everything written to the console, including
 * Debug.Log, so tests can look for logged text.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Status = CameraSupport.WorldBoundStatus;

public class JobTests
{
    GameObject player = Program.BuildScene();

    /// <summary>
    /// The default empty key string gives a set holding one empty name, so no real key is held.
    /// Output captured in earlier calls is not returned.
    /// </summary>
    static string Frames(int count, string keys = "")
    {
        var log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        Input.keys = new(keys.Split(' '));
        for (int i = 0; i < count; i++) Engine.Step(0.1f);
        return log.ToString();
    }

    static GameObject[] Named(string name) => Engine.objects.Where(o => o.name == name).ToArray();

    [Fact]
    public void KeysMoveAndTurnTheHero()
    {
        // Twenty frames of a and one of w are expected to leave x at -2. Twenty frames of d are
        // expected to bring x and the z angle back to 0.
        Frames(20, "a");
        Frames(1, "w");
        Assert.Equal(-2, player.transform.position.x, 3);
        Frames(1, "s");
        Frames(20, "d");
        Assert.Equal(0, player.transform.position.x, 3);
        Assert.Equal(0, player.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void HeroPastTheWorldEdgeIsRespawnedInside()
    {
        // A 4-unit box at (60, 60) spans 58 to 62, wholly past the 50 edge, so CollideWorldBound
        // reports Outside.
        player.transform.position = new(60, 60, 3);
        Assert.Contains("Touching the world edge: Outside", Frames(1));
        var p = player.transform.position;
        Assert.True(p.x > -50 && p.x < 50 && p.y > -50 && p.y < 50 && p.z == 3);
        // Without CameraSupport on the camera, a player at x 60 is expected to stay put.
        Camera.main.gameObject.components.RemoveAll(c => c is CameraSupport);
        player.transform.position = new(60, 0, 0);
        Frames(1);
        Assert.Equal(60, player.transform.position.x);
    }

    [Fact]
    public void CameraSupportTellsTheEdgeABoundCrosses()
    {
        var camera = Camera.main.GetComponent<CameraSupport>();
        Assert.Equal(Status.CollideTop, camera.CollideWorldBound(new(new(0, 49, 0), new(4, 4, 0)), 1));
        // A region of 0.5 gives -25 to 25. A box at x 25 spans 23 to 27 and stays below the top,
        // so only the right edge is crossed.
        Assert.Equal(Status.CollideRight, camera.CollideWorldBound(new(new(25, 0, 0), new(4, 4, 0)), 0.5f));
    }

    [Fact]
    public void SpaceFiresFromThePlayerAfterEachReload()
    {
        // Five frames with space held are expected to yield one Bullet_1 clone, and three more
        // frames a second one.
        Assert.Contains("生成子弹", Frames(1, "space"));
        Frames(4, "space");
        Assert.Single(Named("Bullet_1(Clone)"));
        Frames(3, "space");
        Assert.Equal(2, Named("Bullet_1(Clone)").Length);
    }

    [Fact]
    public void KeysOneAndTwoSwitchTheBullet()
    {
        Frames(1, "2");
        Frames(1, "space");
        Assert.Single(Named("Bullet_2(Clone)"));
        Frames(6, "1");
        Frames(1, "space");
        Assert.Single(Named("Bullet_1(Clone)"));
    }

    [Fact]
    public void BulletFliesUpUntilItsLifeTimeEnds()
    {
        var bullet = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Bullet_1"), new(30, 0, 0), new());
        Frames(1);
        // Speed 20 times 0.1 s gives 2 units in one frame. The speed reaches the clone through the
        // component copy.
        Assert.Equal(2, bullet.transform.position.y, 3);
        Frames(48);
        Assert.Contains(bullet, Engine.objects);
        Frames(3);
        Assert.DoesNotContain(bullet, Engine.objects);
    }

    [Fact]
    public void BulletPassesThePlayerAndOtherThingsAndDiesOnAnEnemy()
    {
        // The first shot is expected to log a hit on the player and to survive it.
        Assert.Contains("Bullet Hit Player", Frames(1, "space"));
        var bullet = Named("Bullet_1(Clone)").Single();
        // An untagged Rock passed to TriggerCheck is expected to leave the bullet alive.
        bullet.GetComponent<BulletBehaviour>().TriggerCheck(new GameObject("Rock"));
        Frames(1);
        Assert.Contains(bullet, Engine.objects);
        Frames(10);
        Assert.DoesNotContain(bullet, Engine.objects);
    }

    [Fact]
    public void SpawnerPlacesOneEnemyAtStart()
    {
        Frames(2);
        // The Spawner sits at y 20, so exactly one enemy clone is expected there.
        Assert.Single(Named("Enemy(Clone)"), e => e.transform.position.y == 20);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(1.5f, 10)]
    public void ProbSpawnerSpawnsByChance(float prob, int count)
    {
        var spawner = Named("ProbSpawner")[0];
        spawner.GetComponent<ProbSpawnObjects>().prob = prob;
        // The prob is set before cloning so the nine copies carry it, giving ten spawners in all.
        // A prob of 0 is expected to spawn no enemies at y 30, and 1.5, being above 1, to spawn
        // all ten.
        for (int i = 0; i < 9; i++) GameObject.Instantiate(spawner, new(0, 30, 0), new());
        Frames(1);
        Assert.Equal(count, Named("Enemy(Clone)").Count(e => e.transform.position.y == 30));
    }
}
